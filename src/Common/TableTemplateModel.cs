/*
 * One serialized model table row; its fields are filled from table data, not computed.
 */
using System;

namespace com.bribevex.Common
{
    /// <summary>
    /// Model table Model.
    /// </summary>
    [Serializable]
    public class TableTemplateModel
    {
        public int TemplateId;
        public string ModelResourcePath;
        public int ModelAudioId;
    }
}
