/*
 * Wraps a list of IdiomData so that several levels serialize together.
 */
using System;
using System.Collections.Generic;

namespace com.bribevex.Context.Game.Idiom
{
    [Serializable]
    public class IdiomLevelData
    {
        public List<IdiomData> IdiomDatas = new List<IdiomData>();
    }
}
