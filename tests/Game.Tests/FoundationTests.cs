/*
 * Checks two foundations without booting the game: how ObjectManager queues, ticks, replaces and
 * removes objects, and how IdiomData.Init orders answers and fits a grid. The Ticker stub counts
 * the manager's Tick and Destroy calls, so the tests can see when each happens. The Level helper
 * builds puzzle data whose answers start in order, so the tests can tell whether Init reordered
 * them.
 */
using System.Collections.Generic;
using System.Linq;
using com.bribevex;
using com.bribevex.Context.Game.Idiom;
using com.bribevex.Utils;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class FoundationTests
    {
        /// <summary>
        /// Records every call it gets. With DestroySelfOnTick set, it raises IsNeedDestroy during
        /// its own Tick, which lets the test watch removal happen on a later frame.
        /// </summary>
        private class Ticker : IObject
        {
            public ulong Guid { get; set; }
            public bool IsNeedDestroy { get; set; }
            public int Ticks;
            public int Destroys;
            public bool DestroySelfOnTick;

            public void Tick(float deltaTimeInSecond)
            {
                this.Ticks++;
                if (this.DestroySelfOnTick)
                {
                    this.IsNeedDestroy = true;
                }
            }

            public void FixedTick(float deltaTimeInSecond)
            {
            }

            public void Destroy()
            {
                this.Destroys++;
            }
        }

        /// <summary>
        /// Put forwards to the manager's Add so the test can queue objects directly.
        /// </summary>
        private class TickerManager : ObjectManager<Ticker>
        {
            public void Put(Ticker ticker)
            {
                this.Add(ticker);
            }
        }

        [Fact]
        public void ObjectManagerQueuesAddsAndDestroysOnTick()
        {
            var manager = new TickerManager();
            var stays = new Ticker { Guid = 1 };
            var leaves = new Ticker { Guid = 2, DestroySelfOnTick = true };
            manager.Put(stays);
            manager.Put(leaves);
            // Queued objects are found but not ticked before the next Tick.
            Assert.Same(leaves, manager.GetObjectByGUID(2));
            // Nothing was put under GUID 0, so the lookup finds no object.
            Assert.Null(manager.GetObjectByGUID(0));
            Assert.Equal(0, stays.Ticks);

            // Both objects get their first tick. The flag that leaves sets during this tick does
            // not destroy it in the same call, as the Destroys count of 0 shows.
            manager.Tick(0.1f);
            Assert.Equal(1, stays.Ticks);
            Assert.Equal(1, leaves.Ticks);
            Assert.Equal(0, leaves.Destroys);

            // The object that flagged itself leaves on the following tick, destroyed once.
            manager.Tick(0.1f);
            Assert.Equal(1, leaves.Destroys);
            Assert.Null(manager.GetObjectByGUID(2));
            Assert.Equal(new List<ulong> { 1 }, manager.GetAllAliveObjectGuids());

            // A new object under a live GUID replaces it: the old one is destroyed, the new one stays.
            var again = new Ticker { Guid = 1 };
            manager.Put(again);
            Assert.Equal(1, stays.Destroys);
            Assert.Equal(0, again.Destroys);
            Assert.Same(again, manager.GetObjectByGUID(1));

            // The test asserts only the result after two further ticks: one Destroy call on the
            // object and no live objects left.
            manager.DestroyObject(1UL);
            manager.Tick(0.1f);
            manager.Tick(0.1f);
            Assert.Equal(1, again.Destroys);
            Assert.Empty(manager.GetAllAliveObjects());
        }

        /// <summary>
        /// Adds one IdiomWord per cell and sets Answers to 0..n-1 in that order. Any reordering by
        /// Init therefore shows against the identity sequence.
        /// </summary>
        private static IdiomData Level(int level, params (int x, int y)[] cells)
        {
            var data = new IdiomData { Level = level };
            foreach (var cell in cells)
            {
                data.IdiomWords.Add(new IdiomWord { X = cell.x, Y = cell.y });
            }
            data.Answers.AddRange(Enumerable.Range(0, cells.Length));
            return data;
        }

        [Fact]
        public void IdiomDataInitKeepsLevelOneOrderAndShufflesOthers()
        {
            // Seven cells in an L shape: (0,0) to (3,0) along x, then (0,1) to (0,3) along y.
            // Answers are 0..6.
            var cells = Enumerable.Range(0, 4).Select(i => (i, 0)).Concat(Enumerable.Range(1, 3).Select(i => (0, i))).ToArray();
            IdiomData first = Level(1, cells);
            first.Init();
            Assert.Equal(Enumerable.Range(0, cells.Length), first.Answers);

            // The fixed seed makes the random draws repeat on every run. Up to five tries are
            // allowed because a shuffle can return the identity order by chance. Each try also
            // checks that Answers is still a permutation of 0..6.
            UnityEngine.Random.InitState(7);
            bool shuffled = false;
            for (int attempt = 0; attempt < 5 && !shuffled; attempt++)
            {
                IdiomData other = Level(2, cells);
                other.Init();
                Assert.Equal(Enumerable.Range(0, cells.Length), other.Answers.OrderBy(a => a));
                shuffled = !other.Answers.SequenceEqual(Enumerable.Range(0, cells.Length));
            }
            Assert.True(shuffled);
        }

        [Fact]
        public void IdiomDataInitScalesWideGridsAndCentresNarrowOnes()
        {
            // Four cells in one row give scale 1.3, a position offset right and down, and one Pos
            // entry per cell.
            IdiomData narrow = Level(1, (0, 0), (1, 0), (2, 0), (3, 0));
            narrow.Init();
            Assert.Equal(1.3f, narrow.Scale.x);
            Assert.True(narrow.Position.x > 0 && narrow.Position.y < 0);
            Assert.Equal(4, narrow.Pos.Count);

            // A row of eight cells gets scale 1.145. A nine-by-nine diagonal gets 1.020 and no
            // offset, so wider grids shrink.
            IdiomData eight = Level(1, Enumerable.Range(0, 8).Select(i => (i, 0)).ToArray());
            eight.Init();
            Assert.Equal(1.145f, eight.Scale.x);

            IdiomData nine = Level(1, Enumerable.Range(0, 9).Select(i => (i, i)).ToArray());
            nine.Init();
            Assert.Equal(1.020f, nine.Scale.x);
            Assert.Equal(Vector2.zero, nine.Position);
        }
    }
}
