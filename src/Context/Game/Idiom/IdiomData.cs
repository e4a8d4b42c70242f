/*
 * Holds one level's grid of word cells, along with the cell indices that are answers or barriers.
 * Init shuffles the answers, records each cell's (X, Y) in Pos and derives a uniform Scale and a
 * Position offset from the grid's bounding box. Pos index i matches IdiomWords index i, which lets
 * GetIdiomWord(x, y) turn coordinates into an index and hand it to the index overload.
 */
using System;
using System.Collections.Generic;
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// One level's grid. Init must run before GetIdiomWord(x, y), since Pos, Scale and Position are
    /// not serialized and are rebuilt there.
    /// </summary>
    [Serializable]
    public class IdiomData : JsonData
    {
        public int Level;
        public List<IdiomWord> IdiomWords = new List<IdiomWord>();
        public List<int> Answers = new List<int>();
        public List<int> Barriers = new List<int>();
        public List<string> Idioms = new List<string>();

        [NonSerialized]
        public IdiomExplainLevelData IdiomExplainLevelData;

        [NonSerialized]
        public List<KeyValuePair<int, int>> Pos = new List<KeyValuePair<int, int>>();

        [NonSerialized]
        public Vector2 Scale;

        [NonSerialized]
        public Vector2 Position;

        public void Init()
        {
            // Level 1 keeps its stored answer order. Other levels rebuild Answers by drawing a
            // random remaining element until none are left, which yields a permutation of the same
            // indices.
            if (Level != 1)
            {
                var idAnswers = new List<int>();
                while (Answers.Count > 0)
                {
                    var idx = UnityEngine.Random.Range(0, Answers.Count);
                    idAnswers.Add(Answers[idx]);
                    Answers.RemoveAt(idx);
                }

                Answers = idAnswers;
            }

            // Clearing first lets Init run again without appending duplicate coordinates and
            // breaking the index alignment with IdiomWords.
            Pos.Clear();

            // Seeding the bounds from the first cell means an empty IdiomWords list makes Init
            // throw.
            int minX = IdiomWords[0].X;
            int maxX = IdiomWords[0].X;
            int minY = IdiomWords[0].Y;
            int maxY = IdiomWords[0].Y;
            for (int i = 0; i < IdiomWords.Count; i++)
            {
                if (minX > IdiomWords[i].X)
                {
                    minX = IdiomWords[i].X;
                }

                if (maxX < IdiomWords[i].X)
                {
                    maxX = IdiomWords[i].X;
                }

                if (minY > IdiomWords[i].Y)
                {
                    minY = IdiomWords[i].Y;
                }

                if (maxY < IdiomWords[i].Y)
                {
                    maxY = IdiomWords[i].Y;
                }

                Pos.Add(new KeyValuePair<int, int>(IdiomWords[i].X, IdiomWords[i].Y));
            }

            // These are inclusive cell counts. For example, X values from 2 to 6 give dx = 5.
            int dx = maxX - minX + 1;
            int dy = maxY - minY + 1;

            var d = Mathf.Max(dx, dy);

            // A span of 7 or fewer cells uses 1.3, exactly 8 uses 1.145, and 9 or more uses 1.020.
            var len = d <= 7 ? 1.3f : (d == 8 ? 1.145f : 1.020f);

            Scale = new Vector2(len, len);

            var px = 0f;
            var py = 0f;

            // This shifts the grid by half of the unused width within a 7-cell span. With dx = 5
            // and a cell pitch s = WordSize + WordInterval, px = 2 * s * 0.5 * 1.3 = 1.3s.
            if (dx < 7)
            {
                px = (7 - dx) * (Singleton<IdiomModel>.Instance.WordSize + Singleton<IdiomModel>.Instance.WordInterval) *
                     0.5f * 1.3f;
            }

            if (dy < 7)
            {
                // The Y offset is negated, so a short grid moves down by the same rule used for X.
                py = -(7 - dy) * (Singleton<IdiomModel>.Instance.WordSize + Singleton<IdiomModel>.Instance.WordInterval) *
                     0.5f * 1.3f;
            }

            Position = new Vector2(px, py);
        }

        public IdiomWord GetIdiomWord(int index)
        {
            // An out-of-range index is logged and yields null instead of throwing.
            if (index < 0 || index >= IdiomWords.Count)
            {
                LogManager.LogError("index out length: ", index);
                return null;
            }

            return IdiomWords[index];
        }

        public IdiomWord GetIdiomWord(int x, int y)
        {
            // KeyValuePair compares by key and value, so this finds the first cell at (x, y). It
            // returns -1 when no cell is at (x, y), including before Init has filled Pos.
            int idx = Pos.IndexOf(new KeyValuePair<int, int>(x, y));
            if (idx < 0)
            {
                return null;
            }

            return GetIdiomWord(idx);
        }

        public bool IsAnswer(int index)
        {
            return Answers.Contains(index);
        }

        public bool IsBarrier(int index)
        {
            return Barriers.Contains(index);
        }
    }
}
