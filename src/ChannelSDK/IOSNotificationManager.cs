/*
 * Builds a fixed schedule of local notification messages for when the app goes to the background.
 * ResetNotification picks one message pair from IOSNoticeArr1 and IOSNoticeArr2 using the current
 * second. It then passes five messages to NotificationMessage at offsets of one, two, three, four
 * and six days, with show counts one to five. Both lists start empty, so they need entries before
 * ResetNotification runs.
 */
using System;
using System.Collections;
using com.bribevex.Common;

namespace com.bribevex.ChannelSDK
{
public class IOSNotificationManager
{
    public static System.Collections.ArrayList IOSNoticeArr1 = new System.Collections.ArrayList();
    public static System.Collections.ArrayList IOSNoticeArr2 = new System.Collections.ArrayList();

    public static string IOSNotice3 = "您的仙位已被好友超越，快去看看吧！";
    public static string IOSNotice4 = "好友又升级了，快来和他/她PK，成语闯关>>";

    public static string IOSNotice5 = "猜成语，涨知识，修仙境";

    public static void Init()
    {
    }

    /// <summary>
    /// 进入后台时候重设通知 覆盖原有通知
    /// </summary>
    public static void ResetNotification()
    {
        // When IsNextVersion() is true, the whole reschedule is skipped, including the clean-up
        // call.
        if (ConfigManager.AppInfoConfig.IsNextVersion())
            return;
        CleanNotification();
        int count = IOSNoticeArr1.Count;
        // The current second picks one index shared by both lists; for example, at second 47 with
        // 5 entries the index is 47 % 5 = 2. An empty IOSNoticeArr1 makes this modulo throw
        // DivideByZeroException, and IOSNoticeArr2 needs at least as many entries as
        // IOSNoticeArr1.
        int index = (DateTime.Now.Second) % count;
        string oneday = IOSNoticeArr1[index].ToString();
        string fourday = IOSNoticeArr2[index].ToString();

        NotificationMessage(
            oneday,
            DateTime.Now.AddDays(1), false, 1);

        NotificationMessage(
            IOSNotice3,
            DateTime.Now.AddDays(2), false, 2);

        NotificationMessage(
            fourday,
            DateTime.Now.AddDays(3), false, 3);

        NotificationMessage(
            IOSNotice4,
            DateTime.Now.AddDays(4), false, 4);

        NotificationMessage(
            IOSNotice5,
            DateTime.Now.AddDays(6), false, 5);
    }

    public static void NotificationMessage(string message, int hour, bool isRepeatDay)
    {
        
    }

    public static void NotificationMessage(string message, DateTime newDate, bool isRepeatDay,int showcount)
    {
        
    }

    private static void CleanNotification()
    {
    }


}
}
