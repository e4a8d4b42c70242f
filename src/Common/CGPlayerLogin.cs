/*
 * Builds the signed login request from the player id, openId and access token that IdiomModel
 * returns at construction time. A later change in IdiomModel is not reflected in an object that
 * already exists.
 */
namespace com.bribevex.Common
{
    using System;

    using com.bribevex.Context.Game.Idiom;

    using UnityEngine;

    /// <summary>
    /// Player login: fetches the player info and server time.
    /// </summary>
    [Serializable]
    public class CGPlayerLogin : CGBallBase
    {
        public string playerId;
        public string openId;
        public string accessToken;
        public string gamePackage;
        public long timestamp;
        public string sign;

        public CGPlayerLogin()
        {
            this.path = MessageType.LoginMessage;
            this.playerId = Singleton<IdiomModel>.Instance.GetPlayerID();
            this.openId = Singleton<IdiomModel>.Instance.GetOpenId();
            this.accessToken = Singleton<IdiomModel>.Instance.GetAccessToken();
            this.gamePackage = Application.identifier;
            this.timestamp = MessageManager.GetTimeStamp();
            // openId and accessToken are part of the signed text, between playerId and
            // gamePackage. The timestamp is taken at construction, so an object sent later still
            // carries that earlier time.
            this.sign = MessageManager.GetMd5Sign(this.playerId + this.openId + this.accessToken + this.gamePackage + this.timestamp + this.Md5Key);
        }
    }
}
