/*
 * Extends an explain entry with two answer choices, where Answer1 is the correct one. Init loads
 * both into Answers and shuffles them, recording in RightIndex where Answer1 ended up. IsRight
 * compares a chosen index against RightIndex, and HideIndex finds Answer1's position inside Idiom.
 */
using System.Collections.Generic;
using UnityEngine;
using com.bribevex.Common;
using System;

namespace com.bribevex.Context.Game.Idiom
{
    [Serializable]
    public class IdiomXiuLianData : IdiomExplainData
    {
        public string Answer1;
        public string Answer2;
        
        [NonSerialized]
        public List<string> Answers = new List<string>();

        /// <summary>
        /// 运行时数据
        /// </summary>
        [NonSerialized]
        public int RightIndex;

        [NonSerialized]
        public int Id;

        public void Init()
        {
            this.Answers.Add(this.Answer1);
            this.Answers.Add(this.Answer2);
            this.RandomAnswer();
        }

        public void RandomAnswer()
        {
            List<string> temp = new List<string>();
            // Random items are drawn until the source list is empty, which gives a random order;
            // with two answers, each order is equally likely.
            while (this.Answers.Count > 0)
            {
                var randomIndex = UnityEngine.Random.Range(0, this.Answers.Count);
                temp.Add(this.Answers[randomIndex]);
                this.Answers.RemoveAt(randomIndex);
            }
            this.Answers = temp;
            RightIndex = this.Answers.IndexOf(Answer1);
        }

        public void InitId()
        {
            // Integer Range excludes 100, so Id is 0 to 99.
            this.Id = UnityEngine.Random.Range(0, 100);
        }

        public bool IsKong(int index)
        {
            return HideIndex() == index;
        }

        public int HideIndex()
        {
            return this.Idiom.IndexOf(this.Answer1);
        }

        public bool IsRight(int index)
        {
            return index == this.RightIndex;
        }
    }
}
