using com.bribevex.Common;
using com.bribevex.Context.UI;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LoginTests
    {
        [Fact]
        public void WeChatLoginStoresThePlayerAndOpensHome()
        {
            GameSession.LoggedIn();
            Assert.False(GameSession.IsOpen(UIDefine.Name.Login));
            Assert.True(MessageManager.IsInitSuccess);
            Assert.False(string.IsNullOrEmpty(PlayerPrefs.GetString("playerID", "")));
            Assert.False(string.IsNullOrEmpty(PlayerPrefs.GetString("openId", "")));
        }
    }
}
