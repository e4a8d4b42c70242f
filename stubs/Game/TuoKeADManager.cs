// Stand-in for the TuoKe ad SDK bridge (package cn.word.idiom.tk): ads load at once and videos complete.
namespace com.bribevex.ChannelSDK
{
    public class TuoKeADManager : ADManagerStandIn
    {
    }
}
