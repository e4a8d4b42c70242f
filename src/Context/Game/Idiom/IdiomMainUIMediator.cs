/*
 * Drives the idiom main screen. OnRegister subscribes nine view methods to view-level signals, so
 * dispatches from elsewhere refresh parts of the view, and builds a map from each button on the
 * view to its action. Most actions play the button sound and then open another UI through
 * OpenUISignal, call a view method, or change and save model data. GoToAnswer gates entry to the
 * fill-in-the-blank screen on TiLi, and Promote levels the player or home directly. OnRemove
 * detaches the same nine listeners and the click listener, then drops the map.
 */
using com.bribevex.Common;
using com.bribevex.SDK.UI;
using System.Collections.Generic;
using com.bribevex.Context.UI;
using com.bribevex.SDK.Audio;
using com.bribevex.Context.Game.Promote;
using com.bribevex.SDK;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomMainUIMediator : IdiomBaseUIMediator
    {
        [Inject]
        public IdiomMainUIView View { get; set; }

        public override void OnRegister()
        {
            // The view's click signal goes to the inherited OnClick, and the map below pairs each
            // trigger with its action.
            View.OnClickSignal.AddListener(OnClick);
            // Paired with a RemoveListener in OnRemove; because the delegate is the same View's
            // method, removal matches it.
            SignalManager.ViewSignalManager.IdiomMainUIRefreshSignal.AddListener(View.Refresh);
            ViewEventTriggerActions = new Dictionary<EventTriggerListener, System.Action>()
            {
                { View.Music, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        // The setting is flipped and saved first. The new value then decides
                        // whether the background music from scene table row 1 starts or music
                        // stops, and MusicClose is shown only while music is off.
                        ManagerMediator.GameRecord.System.IsMusicOn = !ManagerMediator.GameRecord.System.IsMusicOn;
                        ManagerMediator.GameRecord.SaveSystem();
                        if (ManagerMediator.GameRecord.System.IsMusicOn)
                        {
                            TableTemplateScene tableScene = ManagerMediator.DataManager.GetTableData<TableTemplateScene>(1);
                            ManagerMediator.AudioManager.PlayAudio(tableScene.NormalBgmAudioId);
                        }
                        else
                        {
                            ManagerMediator.AudioManager.StopAudio(AudioManager.AudioSetType.Music);
                        }
                        GameObjectHelper.SetActiveSilent(View.MusicClose, !ManagerMediator.GameRecord.System.IsMusicOn);
                    }
                },
                { View.SoundEffect, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        // Same flip-and-save as music, but nothing is started or stopped; only the
                        // SoundEffectClose marker follows the new value.
                        ManagerMediator.GameRecord.System.IsSoundEffectOn = !ManagerMediator.GameRecord.System.IsSoundEffectOn;
                        ManagerMediator.GameRecord.SaveSystem();
                        GameObjectHelper.SetActiveSilent(View.SoundEffectClose, !ManagerMediator.GameRecord.System.IsSoundEffectOn);
                    }
                },
                {
                    View.Phone, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        // Phone opens ChipMain with no show parameters.
                        UISignalManager.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
                        {
                            UIName = UIDefine.Name.ChipMain
                        });
                    }
                },
                { View.GoToAnswer, () =>
                {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        // With TiLi at zero or below, the TiLi popup opens instead and nothing is
                        // deducted.
                        if (Model.TiLi <= 0)
                        {
                            UISignalManager.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
                            {
                                UIName = UIDefine.Name.IdiomGetTiLi
                            });
                            return;
                        }
                        // UIBlockRaycastShow is set here and cleared only inside the delayed
                        // action below.
                        UIModel.UIBlockRaycastShow = true;
                        // After a passed level, the consume-TiLi effect plays between the title's
                        // TiLi icon and this button's icon, and the open waits 1.1 seconds;
                        // otherwise the delay is 0.
                        if(Model.LastLevelIsPass)
                        {
                        //体力消耗动效
                        ManagerMediator.UIDynamicEffectManager.Open(UIDynamicEffectName.ConsumeTiLi).Play(viewGameObject =>
                            {
                            }, null, View.IdiomUITitleView.TiLiIcon, View.GoToAnswerTiLiIcon);
                        }
                        ManagerMediator.TaskQueueManager.DelayAction(() =>
                        {
                            // Clearing the block is the first step of the delayed action, so it
                            // happens on both the first-answer path and later entries.
                            UIModel.UIBlockRaycastShow = false;
                            // The beginner-guide flag is written and saved only the first time, so
                            // later entries skip the save.
                            if(!ManagerMediator.GameRecord.Role.BeginnerGuidFirstAnswer)
                            {
                                ManagerMediator.GameRecord.Role.BeginnerGuidFirstAnswer = true; //下次开始不提示
                                Model.SaveData();
                            }
                            UISignalManager.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
                            {
                                UIName = UIDefine.Name.IdiomFillInTheBlank,
                                ShowParams = new object[] { true }
                            });
                        },Model.LastLevelIsPass?1.1f:0);
                        // Model.SetTiLi(-1) runs immediately, before the delayed open. For
                        // example, TiLi 1 passes the check above, and the -1 is applied while the
                        // effect is still playing.
                        Model.SetTiLi(-1);
                    }
                },
                { View.Promote, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        // Promote branches on View.Role. No role does nothing beyond the sound,
                        // PLAYER raises RoleLevel, HOME raises HomeLevel, and any other type opens
                        // IdiomXunXian. Each level change is saved, redrawn through its view
                        // method and reported.
                        if(View.Role == null)
                        {
                            return;
                        }
                        if (View.Role.Type == IdiomYangChengType.PLAYER)
                        {
                            Model.RoleLevel ++;
                            Model.SaveData();
                            View.RefreshPlayer(View.Role);
                            //数数上报
                            AllSDKManager.PlayerReport("level",Model.RoleLevel.ToString());
                            // Each branch returns after its own report, so only one of player,
                            // home or IdiomXunXian handling runs per press.
                            return;
                        }
                        if (View.Role.Type == IdiomYangChengType.HOME)
                        {
                            // HOME differs from PLAYER in redrawing through ChangeChangjing and
                            // reporting through the building report.
                            Model.HomeLevel ++;
                            Model.SaveData();
                            View.ChangeChangjing(View.Role);
                            //数数上报
                            AllSDKManager.BuildingReport( "level", Model.HomeLevel.ToString());
                            return;
                        }
                        UISignalManager.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
                        {
                            UIName = UIDefine.Name.IdiomXunXian
                        });
                        //数数上报
                        AllSDKManager.FriendReport("clicked","open");
                    }
                },
                { View.PassRedPacket, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        View.PassRedPacketEvent(true);
                    }
                },
                { View.Turntable, () =>
                {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    // When GetAppIsTurn is true the turntable never opens from this button; the
                    // SDK call with "click" runs instead.
                    if(ConfigManager.AppInfoConfig.GetAppIsTurn())
                    {
                        AllSDKManager.showTuiaAD("click");
                        return;
                    }
                    View.TurntableEvent(true);
                    }
                },
                { View.StartTurn, () =>
                    {
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    View.StartTurntableEvent();
                    }
                },
                { View.CloseTurntable, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
                        // Closing reuses TurntableEvent with false; the Turntable button passes
                        // true to open.
                        View.TurntableEvent(false);
                    }
                },
                { View.GetRedPacket, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        // This button only shows the DontPassAllLevel prompt; it grants nothing.
                        UISignalManager.ShowPromptSignal.Dispatch(ManagerMediator.TextDict.GetString(TextDictType.DontPassAllLevel));
                    }
                },
                { View.PassRedPacketGoToAnswer, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        // Shares PassRedPacketEvent with the PassRedPacket button, passing false
                        // where that one passes true.
                        View.PassRedPacketEvent(false);
                    }
                },
                { View.ClickBuild, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        // ClickBuild and ClickPlayer open the same IdiomRoleLevelUp UI, told apart
                        // by the HOME or PLAYER show parameter.
                        UISignalManager.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
                        {
                            UIName = UIDefine.Name.IdiomRoleLevelUp,
                            ShowParams = new object[] { IdiomYangChengType.HOME }
                        });
                    }
                },
                { View.ClickPlayer, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        UISignalManager.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
                        {
                            UIName = UIDefine.Name.IdiomRoleLevelUp,
                            ShowParams = new object[] { IdiomYangChengType.PLAYER }
                        });
                    }
                },

                {
                    View.Activity, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        UISignalManager.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
                        {
                            UIName = UIDefine.Name.IdiomActivity
                        });
                    }
                },

                {
                    View.RankingList, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        // The ranking button opens the leaderboard directly, with no UI opened
                        // here.
                        IOSGameCenterManager.ShowLeaderboard();
                    }
                },
                {
                    View.RedPacketTiXian, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        UISignalManager.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
                        {
                            UIName = UIDefine.Name.TiXian
                        });
                    }
                },
                {
                    View.CashBtn, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        // Same target as RedPacketTiXian: both buttons open the TiXian UI.
                        UISignalManager.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
                        {
                            UIName = UIDefine.Name.TiXian
                        });
                    }
                },
                {
                    View.SignIn, () =>
                    {
                        ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                        UISignalManager.OpenUISignal.Dispatch(new OpenUICommand.CommandParam()
                        {
                            UIName = UIDefine.Name.IdiomQianDao
                        });
                    }
                },
                {
                    View.Service, () =>
                    {
                        // Service and Private play no button sound here and leave everything to
                        // the view.
                        View.OpenServiceUrl();
                    }
                },
                {
                    View.Private, () =>
                    {
                        View.OpenPrivateUrl();
                    }
                },
                { View.HeadIcon, View.SettingBtnEvent},
                { View.TestVideo, View.TestVideoBtnEvent},
                { View.Invite, () =>
                {
                    // HeadIcon and TestVideo above map straight to view methods with no sound;
                    // Invite sends the user-relation message tagged with the Invite UI name.
                    ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
                    PromoteModel.Instance.SendUserRelateInfoMessage(UIDefine.Name.Invite);
                }}
            };
            // Eight more view-signal listeners are added after the map is built and before
            // base.OnRegister; each has a matching RemoveListener in OnRemove.
            SignalManager.ViewSignalManager.IdiomMainUIRedPacketRefreshSignal.AddListener(View.RefreshRedPacket);
            SignalManager.ViewSignalManager.TurnStartLotterySignal.AddListener(View.StartLottery);
            SignalManager.ViewSignalManager.IdiomMainRedPacketMoneySignal.AddListener(View.SetRedPacketMoney);
            SignalManager.ViewSignalManager.IdiomMainRefreshChipSignal.AddListener(View.RefreshPhone);
            SignalManager.ViewSignalManager.SetSignInRedPointSignal.AddListener(View.SetSignInRedPoint);
            SignalManager.ViewSignalManager.RefreshMainProgressAndPercentSignal.AddListener(View.RefreshProgressAndPercent);
            SignalManager.ViewSignalManager.RefreshTestVideoCountSignal.AddListener(View.RefreshVideoCount);
            SignalManager.ViewSignalManager.OpenTurntableViewSignal.AddListener(View.ShowTurntableView);
            base.OnRegister();
        }

        public override void OnRemove()
        {
            // base.OnRemove runs before the listeners are detached; every AddListener in
            // OnRegister, including IdiomMainUIRefreshSignal, is undone here.
            base.OnRemove();
            View.OnClickSignal.RemoveListener(OnClick);
            SignalManager.ViewSignalManager.IdiomMainUIRefreshSignal.RemoveListener(View.Refresh);
            SignalManager.ViewSignalManager.IdiomMainUIRedPacketRefreshSignal.RemoveListener(View.RefreshRedPacket);
            SignalManager.ViewSignalManager.TurnStartLotterySignal.RemoveListener(View.StartLottery);
            SignalManager.ViewSignalManager.IdiomMainRedPacketMoneySignal.RemoveListener(View.SetRedPacketMoney);
            SignalManager.ViewSignalManager.IdiomMainRefreshChipSignal.RemoveListener(View.RefreshPhone);
            SignalManager.ViewSignalManager.SetSignInRedPointSignal.RemoveListener(View.SetSignInRedPoint);
            SignalManager.ViewSignalManager.RefreshMainProgressAndPercentSignal.RemoveListener(View.RefreshProgressAndPercent);
            SignalManager.ViewSignalManager.RefreshTestVideoCountSignal.RemoveListener(View.RefreshVideoCount);
            SignalManager.ViewSignalManager.OpenTurntableViewSignal.RemoveListener(View.ShowTurntableView);
            ViewEventTriggerActions = null;
        }
    }
}
