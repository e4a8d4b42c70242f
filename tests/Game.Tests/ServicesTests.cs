/*
 * Tests cover four services: level data loaded through IdiomModel, GameRecord persistence across a
 * new instance, TaskQueueManager timing, and the weighted turntable roll. Tests that need game
 * state boot a GameSession first. The timing test builds its own TaskQueueManager and moves time
 * with Engine.RunSeconds, so it does not depend on the session's manager.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using com.bribevex.Common;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.SDK;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ServicesTests
    {
        [Fact]
        public void LevelFileIsDownloadedDecryptedAndFillsItsLevels()
        {
            GameSession.Boot();
            IdiomModel model = Singleton<IdiomModel>.Instance;
            bool loaded = false;
            // CurrentLevel takes a callback that runs once the level data is ready.
            model.CurrentLevel(() => loaded = true);
            // This polls in 0.1 s steps for up to 3 s and stops as soon as the callback has fired.
            for (int i = 0; i < 30 && !loaded; i++)
            {
                GameSession.Run(0.1f);
            }
            Assert.True(loaded);
            // IdiomDatas is keyed by level number.
            IdiomData data = model.IdiomDatas[model.Level];
            Assert.Equal(model.Level, data.Level);
            // The file holds EachFileLevelCount levels: the next one is preloaded with it.
            Assert.True(model.IdiomDatas.ContainsKey(model.Level + 1));
            Assert.All(data.Idioms, idiom => Assert.Equal(4, idiom.Length));
            // Each answer is an index into IdiomWords.
            Assert.All(data.Answers, index => Assert.InRange(index, 0, data.IdiomWords.Count - 1));
        }

        [Fact]
        public void GameRecordSurvivesARestart()
        {
            string dataPath = Application.persistentDataPath;
            // Both records read and write under a fresh temporary folder, so nothing earlier is
            // loaded, and the real path is restored afterwards.
            Application.persistentDataPath = Directory.CreateTempSubdirectory("record").FullName;
            try
            {
                var record = new GameRecord();
                record.Load();
                // With no saved file, Load gives the default role at level 1.
                Assert.Equal(1, record.Role.Level);
                record.Role.Gold = 321;
                record.Role.GodFriends = new List<int> { 3, 5 };
                record.Role.IdiomDianGuDictionary.Add(2, new RoleSetting.IdiomDianGuData(new List<int> { 1, 0, 2, 1 }));
                record.Save();
                record.System.IsMusicOn = false;
                // System is changed after Save and written only by SaveSystem, so the restart
                // checks that call separately.
                record.SaveSystem();

                // A second GameRecord reading the same folder stands in for a restart.
                var restarted = new GameRecord();
                restarted.Load();
                Assert.Equal(321, restarted.Role.Gold);
                Assert.Equal(new List<int> { 3, 5 }, restarted.Role.GodFriends);
                Assert.Equal(new List<int> { 1, 0, 2, 1 }, restarted.Role.IdiomDianGuDictionary[2].WordNums);
                Assert.False(restarted.System.IsMusicOn);
            }
            finally
            {
                Application.persistentDataPath = dataPath;
            }
        }

        [Fact]
        public void DelayedAndLoopedActionsRunOnTheClockAndStopWithTheirGroup()
        {
            var manager = new TaskQueueManager();
            int delayed = 0;
            int looped = 0;
            manager.DelayAction(() => delayed++, 1f);
            manager.LoopAction(() => looped++, () => 0.5f, false, "servicesTest");
            Engine.RunSeconds(0.9f);
            Assert.Equal(0, delayed);
            Engine.RunSeconds(0.2f);
            Assert.Equal(1, delayed);
            // By 1.1 s the 0.5 s loop has run at 0.5 and 1.0, giving 2 runs, while the 1 s delay
            // has fired once.
            Assert.Equal(2, looped);
            // Stopping the group ends only the loop tagged servicesTest; the delayed action had no
            // group and is already done.
            manager.StopGroup("servicesTest");
            Engine.RunSeconds(1f);
            Assert.Equal(2, looped);
            Assert.Equal(1, delayed);

            bool finished = false;
            TaskQueue queue = manager.Create("servicesQueue").AddTaskQueue(() => { }, 0.5f).AddTaskQueue(() => { }, 0.5f);
            queue.Start(() => finished = true);
            Engine.RunSeconds(0.6f);
            // At 0.6 s, one of the two 0.5 s tasks is done, so the queue is at half.
            Assert.Equal(0.5f, queue.ProcessedPercent, 2);
            Engine.RunSeconds(0.5f);
            // At 1.1 s both tasks are done and the completion callback has run.
            Assert.True(finished);
        }

        [Fact]
        public void TurntableRollNeverLandsOnAWeightlessSlotAndFollowsTheWeights()
        {
            GameSession.Boot();
            // A fixed seed makes the 2000 rolls repeatable, so the ratio bounds hold from run to
            // run.
            UnityEngine.Random.InitState(11);
            var counts = new Dictionary<int, int>();
            for (int i = 0; i < 2000; i++)
            {
                int index = Singleton<IdiomModel>.Instance.GetTurntableIndex();
                counts[index] = counts.TryGetValue(index, out int n) ? n + 1 : 1;
            }
            foreach (int index in counts.Keys)
            {
                // Table rows are 1-based, so roll index i maps to row i + 1.
                Assert.True(ManagerMediator.DataManager.GetTableData<TableTemplateZhuanPan>(index + 1).Weight > 0);
            }
            // Weights 30 and 15 (slots 2 and 5): about twice as many landings.
            double ratio = (double)counts[1] / counts[4];
            // The expected ratio is 2; the range allows for sampling noise over 2000 rolls.
            Assert.InRange(ratio, 1.6, 2.5);
            // The weights sum to 100.
            Assert.Equal(100, TableTemplateZhuanPan.WeightTotle);
        }
    }
}
