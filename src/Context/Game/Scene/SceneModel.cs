/*
 * Singleton scene state. It holds the current scene id and its table template, the running load
 * task queue, the preload completion flags, pool usage marks and saved UI layouts of opened
 * scenes. PreloadSceneCommand resets and sets the two preload flags and fills
 * PreloadedPrefabPools. The loading view reads the task queue and NextIsNotResetScrollValue.
 * Setting CurrentSceneId also reloads Template, which CurrentSceneType reads.
 */
namespace com.bribevex.Context.Game.Scene
{
    using com.bribevex.Common;
    using com.bribevex.Context.UI;
    using System.Collections.Generic;

    public class SceneModel : Singleton<SceneModel>, IModelSingleton
    {
        private SceneId _currentSceneId;
        /// <summary>
        /// Delay before the loading view closes. ShowOrHideSceneLoadingCommand closes the view at
        /// once when this is 0, and resets it to 0 after a delayed close.
        /// </summary>
        public float NextLoadingCloseDelayTime;
        public readonly List<OpenedSceneData> OpenedScenes = new List<OpenedSceneData>();
        /// <summary>
        /// Maps each pool name to whether the current scene claimed it. Entries left false are
        /// deleted after a combat preload.
        /// </summary>
        public readonly Dictionary<string, bool> PreloadedPrefabPools = new Dictionary<string, bool>();
        /// <summary>
        /// When true, the loading view keeps its previous progress instead of restarting at 0.
        /// Showing the loading screen sets it back to false.
        /// </summary>
        public bool NextIsNotResetScrollValue;

        public void AfterEnterHallScene()
        {
        }

        public void Clear()
        {
        }

        public void Init()
        {
            // Starts at the enum's invalid value. Assigning the field directly leaves Template
            // unset.
            this._currentSceneId = TypeUtils.GetEnumInvalid<SceneId>();
        }

        public void OnHumanLogin()
        {
        }

        public void OnHumanLoginAfter()
        {
        }

        public void OnHumanLoginBefore()
        {
        }

        public void OnLoadData()
        {
        }

        public void Tick(float deltaTimeInSecond)
        {
        }

        /// <summary>
        /// Adds the entry or overwrites it with true, so a pool that first appears after Execute is
        /// also recorded as used.
        /// </summary>
        public void UsePreloadedPrefabPool(string prefabPoolName)
        {
            if (this.PreloadedPrefabPools.ContainsKey(prefabPoolName))
            {
                this.PreloadedPrefabPools[prefabPoolName] = true;
            }
            else
            {
                this.PreloadedPrefabPools.Add(prefabPoolName, true);
            }
        }

        public SceneId CurrentSceneId
        {
            get => 
                this._currentSceneId;
            set
            {
                this._currentSceneId = value;
                // Template is refreshed on every assignment. If GetTableData returns null,
                // CurrentSceneType then gives the invalid SceneType.
                this.Template = ManagerMediator.DataManager.GetTableData<TableTemplateScene>((int) this._currentSceneId, null);
            }
        }

        public SceneType CurrentSceneType =>
            ((this.Template == null) ? TypeUtils.GetEnumInvalid<SceneType>() : this.Template.SceneType);

        public bool IsChangeScene { get; set; }

        public TableTemplateScene Template { get; private set; }

        public TaskQueue LoadSceneTaskQueue { get; set; }

        public bool IsPreloadSceneComplete { get; set; }

        public bool IsPreloadOtherComplete { get; set; }

        /// <summary>
        /// True only when both the scene coroutine and the other preload coroutine have set their
        /// flags.
        /// </summary>
        public bool IsPreloadComplete =>
            (this.IsPreloadSceneComplete && this.IsPreloadOtherComplete);

        public bool IsFirstEnterScene { get; set; }

        /// <summary>
        /// Snapshot of one scene's UI: its full-screen UI names and, for each UI, the names of its
        /// popups.
        /// </summary>
        public class OpenedSceneData
        {
            public SceneId SceneId = TypeUtils.GetEnumInvalid<SceneId>();
            public List<UIDefine.Name> FullScreenUINames;
            public readonly Dictionary<UIDefine.Name, List<UIDefine.Name>> PopupUINames = new Dictionary<UIDefine.Name, List<UIDefine.Name>>();

            /// <summary>
            /// Returns null for a null target. The lists pass through ContainerUtils.ToList.
            /// PopupUINames is added to and never cleared, so a key already present makes
            /// Dictionary.Add throw.
            /// </summary>
            public static SceneModel.OpenedSceneData SetValue(SceneModel.OpenedSceneData openedSceneData, SceneId sceneId, List<UIDefine.Name> fullScreenUINames, Dictionary<UIDefine.Name, List<UIDefine.Name>> popupUINames)
            {
                if (openedSceneData == null)
                {
                    return null;
                }
                openedSceneData.SceneId = sceneId;
                openedSceneData.FullScreenUINames = ContainerUtils.ToList<UIDefine.Name>(fullScreenUINames, null);
                using (Dictionary<UIDefine.Name, List<UIDefine.Name>>.Enumerator enumerator = popupUINames.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        KeyValuePair<UIDefine.Name, List<UIDefine.Name>> current = enumerator.Current;
                        openedSceneData.PopupUINames.Add(current.Key, ContainerUtils.ToList<UIDefine.Name>(current.Value, null));
                    }
                }
                return openedSceneData;
            }

            /// <summary>
            /// Appends into the caller's collections rather than replacing them. A key already in
            /// popupUINames makes Add throw, and a null FullScreenUINames throws in the foreach.
            /// </summary>
            public void GetValue(List<UIDefine.Name> fullScreenUINames, Dictionary<UIDefine.Name, List<UIDefine.Name>> popupUINames)
            {
                foreach (UIDefine.Name name in this.FullScreenUINames)
                {
                    fullScreenUINames.Add(name);
                }
                using (Dictionary<UIDefine.Name, List<UIDefine.Name>>.Enumerator enumerator = this.PopupUINames.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        KeyValuePair<UIDefine.Name, List<UIDefine.Name>> current = enumerator.Current;
                        popupUINames.Add(current.Key, ContainerUtils.ToList<UIDefine.Name>(current.Value, null));
                    }
                }
            }
        }
    }
}
