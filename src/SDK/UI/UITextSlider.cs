using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.SDK.UI
{
    /// <summary>
    /// Progress bar with text.
    /// </summary>
    public class UITextSlider : MonoBehaviour
    {
        public Slider Slider;

        public Text Text;

        /// <summary>
        /// Fills the bar to (value - minValue) / (maxValue - minValue) and, if isShowText, shows text.
        /// </summary>
        public void SetValue(int value, int maxValue, int minValue, bool isShowText, string text)
        {
            if (this.Slider != null)
            {
                this.Slider.value = maxValue > minValue ? Mathf.Clamp01((float)(value - minValue) / (maxValue - minValue)) : 0;
            }
            if (this.Text != null)
            {
                this.Text.gameObject.SetActive(isShowText);
                this.Text.text = text;
            }
        }
    }
}
