namespace com.bribevex.Context.UI
{
    /// <summary>
    /// 界面配置
    /// </summary>
    public class UIConfig
    {
        /// <summary>
        /// 单个界面的配置数据
        /// </summary>
        public class UIData
        {
        }
    }
}
