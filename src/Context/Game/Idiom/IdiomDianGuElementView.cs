/*
 * Renders one row of the word-collection list: the four characters of a template idiom, whether
 * each has been gathered, and two state markers. It also wires the row's tap to open the detail
 * panel. Refresh reads the model's per-template data by TemplateId, and no entry means nothing has
 * been gathered. The list's scroll view calls Refresh for each row it sets up and passes along the
 * owning list view, which the detail panel receives so it can rebuild the list.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace com.bribevex.Context.Game.Idiom
{
    public class IdiomDianGuElementView : AutoInjectUI
    {
        [AutoUIInject("Words/Word?", 1, 4)]
        public Image[] WordBgs;

        [AutoUIInject("Words/Word?/Value", 1, 4)]
        public Text[] Words;

        [AutoUIInject()]
        public Image JiHuo;

        [AutoUIInject()]
        public GameObject Status;

        [AutoUIInject(true)]
        public SDK.UI.EventTriggerListener Click;

        private TableTemplateDianGuWord _template;

        private RoleSetting.IdiomDianGuData _data;

        private IdiomDianGuUIView _view;

        public void Refresh(TableTemplateDianGuWord template, IdiomDianGuUIView view)
        {
            _template = template;
            _view = view;
            var dic = IdiomModel.Instance.IdiomActivity.IdiomDianGuDictionary;
            // isCollected is the stored flag from the data. isCollect is worked out here and stays
            // true only if every WordNums count is above zero; for example, counts {2,0,1,3} give
            // false.
            bool isCollected = false;
            var isCollect = true;
            if (dic.ContainsKey(_template.TemplateId))
            {
                _data = dic[_template.TemplateId];
                isCollected = _data.IsCollected;
                for (int i = 0; i < _data.WordNums.Count; i++)
                {
                    if (_data.WordNums[i] <= 0)
                    {
                        isCollect = false;
                    }
                }
            }
            else
            {
                _data = null;
                isCollect = false;
            }
            for (int i = 0; i < Words.Length; i++)
            {
                WordBgs[i].enabled = null != _data && _data.WordNums[i] > 0;
                Words[i].text = _template.Idiom[i].ToString();
                Words[i].color = _data != null && _data.WordNums[i] > 0 ? Color.black : Color.gray;
            }
            GameObjectHelper.SetActiveSilent(JiHuo.gameObject, isCollected);
            if (isCollected)
            {
                RSpriteLoader.SetSprite(JiHuo, IdiomModel.Instance.IdiomActivity.DianGuIcon(_template.Icon, -1));
            }
            GameObjectHelper.SetActiveSilent(Status, isCollect);
            // The delegate is assigned, not added, so a reused row opens the detail panel for the
            // template it was last refreshed with.
            Click.OnClickDelegate = (GameObject go, PointerEventData data) =>
            {
                var param = new OpenUICommand.CommandParam();
                param.UIName = UIDefine.Name.IdiomDianGuInfo;
                param.ShowParams = new object[] { _template, _view };
                UISignalManager.Instance.OpenUISignal.Dispatch(param);
            };
        }
    }
}
