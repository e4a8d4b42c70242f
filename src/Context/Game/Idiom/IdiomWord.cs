/*
 * Describes one character cell of an idiom puzzle: its target character and grid coordinates,
 * which are serialized, plus runtime flags, which are not. The player's placed character is
 * SignWord, and IsSignWord and IsRight are derived from it. Index maps X and Y to a UI index
 * through the model. Reset clears the sign and the progress flags.
 */
using com.bribevex.Common;
using System;

// 成语数据结构
namespace com.bribevex.Context.Game.Idiom
{
    [Serializable]
    public class IdiomWord
    {
        public string Word;     // 文字
        public int X;           // 墙 单位坐标
        public int Y;           // 墙 单位坐标

        /// <summary>
        /// 运行时数据
        /// </summary>
        [NonSerialized]
        public string SignWord; // 标记文字

        /// <summary>
        /// 运行数据
        /// </summary>
        [NonSerialized]
        public bool IsDone;

        /// <summary>
        /// 运行时数据
        /// 如果题目中有挡板，在计算组词结果的时候可以忽略此成语
        /// </summary>
        [NonSerialized]
        public bool IsIgnoreBarrier;

        /// <summary>
        /// 运行时数据
        /// 为完成成语做铺垫, 该成语已经用来判定过其他成语是否正确
        /// </summary>
        [NonSerialized]
        public bool IsUsed;

        /// <summary>
        /// 提示文字 UI效果
        /// </summary>
        [NonSerialized]
        public bool IsHint;

        // 是否标记文字
        public bool IsSignWord
        {
            get
            {
                // CancelSign sets an empty string, which counts as unmarked just as null does.
                return false == string.IsNullOrEmpty(this.SignWord);
            }
        }
        public bool IsRight
        {
            get
            {
                // An unmarked cell is never right. Otherwise the check is exact string equality
                // between Word and SignWord.
                if (false == this.IsSignWord)
                {
                    return false;
                }
                return this.Word.Equals(this.SignWord);
            }
        }

        // 得到该文字在界面中的下标
        public int Index
        {
            get
            {
                return IdiomModel.Instance.CoordinateToIndex(X, Y);
            }
        }

        // 取消标记文字
        public void CancelSign()
        {
            this.SignWord = string.Empty;
        }

        public void Done(bool isDone)
        {
            IsDone = isDone;
        }

        public void Hint(bool isHint)
        {
            IsHint = isHint;
        }

        // 重置
        public void Reset()
        {
            // IsHint is not cleared here; only Hint(false) turns it off.
            this.CancelSign();
            this.IsDone = false;
            this.IsIgnoreBarrier = false;
            this.IsUsed = false;
        }
    }
}
