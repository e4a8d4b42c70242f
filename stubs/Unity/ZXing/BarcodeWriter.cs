// Stand-in for ZXing.Net's Unity BarcodeWriter (only the Unity build of ZXing.Net has it): encodes with the real ZXing.Net, renders to Color32[].
using UnityEngine;
using ZXing.Unity;

namespace ZXing
{
    public class BarcodeWriter : BarcodeWriter<Color32[]>
    {
        public BarcodeWriter()
        {
            this.Renderer = new Color32Renderer();
        }
    }
}
