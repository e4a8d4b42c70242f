/*
 * Prepares a scene with two coroutines that run side by side. One preloads the scene itself and
 * the other does work that depends on the scene type. Each sets its own flag on SceneModel, so
 * IsPreloadComplete becomes true only when both have finished. Execute resets both flags and
 * rebuilds PreloadedPrefabPools, marking every pool that ScenePreloadedPrefabPoolManager already
 * holds as unused. The model and tank helpers mark the pools they need as used. For a combat
 * scene, every pool still unused is then deleted. Each step is timed with LogManager watches.
 */
namespace com.bribevex.Context.Game.Scene
{
    using com.bribevex.Common;
    using com.bribevex.SDK;
    using System.Collections;
    using System.Collections.Generic;

    public class PreloadSceneCommand : SceneBaseCommand
    {
        /// <summary>
        /// Animation ids whose clips and show effects the tank preload warms up on each
        /// UDFAnimation.
        /// </summary>
        private static readonly AnimationId[] _preloadAnimationIds = new AnimationId[] { AnimationId.Walk, AnimationId.Stand, AnimationId.Stop, AnimationId.Turn };

        public override void Execute()
        {
            // Both flags go false first, so IsPreloadComplete stays false while either coroutine
            // is running.
            base.Model.IsPreloadSceneComplete = false;
            base.Model.IsPreloadOtherComplete = false;
            base.Model.PreloadedPrefabPools.Clear();
            // Every existing pool starts as false, meaning unused. Keys come from each pool's
            // Name, so two pools with the same Name would make Add throw.
            foreach (KeyValuePair<string, PrefabPool> pair in ManagerMediator.ScenePreloadedPrefabPoolManager.Prefabs)
            {
                base.Model.PreloadedPrefabPools.Add(pair.Value.Name, false);
            }
            // Both coroutines start here and neither is awaited, so their finishing order is not
            // fixed.
            ContextEntranceUtils.StaticStartCoroutine(this.PreloadSceneAsync());
            ContextEntranceUtils.StaticStartCoroutine(this.PreloadOtherAsync());
        }

        private IEnumerator PreloadBattleEffectAsync(TableTemplateEffect template)
        {
            LogManager.Instance.StartSingleStepWatch(LogManager.StopWatchType.PreloadSceneSingleDetail, "PreloadBattleEffectAsync");
            // Only template ids 1 through 19998 are preloaded. Ids outside that range, or an empty
            // resource path, end the coroutine before the watch is printed.
            if ((template.TemplateId > 0) && (template.TemplateId < 0x4e1f))
            {
                if (string.IsNullOrEmpty(template.EffectDatabaseValue.EffectResourcePath))
                {
                    yield break;
                }
                yield return ManagerMediator.EffectManager.PreloadAsync(template.EffectDatabaseValue.EffectResourcePath);
            }
            else
            {
                yield break;
            }
            LogManager.Instance.PrintSingleStepWatch(LogManager.StopWatchType.PreloadSceneSingleDetail, "PreloadBattleEffectAsync");
        }

        /// <summary>
        /// Finishes at once, but PreloadOtherAsync still yields on it for combat scenes.
        /// </summary>
        private IEnumerator PreloadCombatAsync()
        {
            yield break;
        }

        private IEnumerator PreloadHallAsync()
        {
            yield break;
        }

        private IEnumerator PreloadLoginAsync()
        {
            yield break;
        }

        /// <summary>
        /// Spawns nothing. It only loads the model's prefab pool and marks that pool as used. A
        /// model whose pool already exists is not loaded again, and the watch is not printed for it.
        /// </summary>
        private IEnumerator PreloadModelAsync(int modelId)
        {
            LogManager.Instance.StartSingleStepWatch(LogManager.StopWatchType.PreloadSceneSingleDetail, "PreloadModelAsync");
            TableTemplateModel modelTemplate = ManagerMediator.DataManager.GetTableData<TableTemplateModel>(modelId, null);
            if (modelTemplate != null)
            {
                if (ManagerMediator.ScenePreloadedPrefabPoolManager.GetPrefabPool(modelTemplate.ModelResourcePath) == null)
                {
                    // The load is yielded on, so the watch printed next covers it. A pool that
                    // already exists skips both the load and the print.
                    yield return ManagerMediator.ScenePreloadedPrefabPoolManager.PreloadAsync(modelTemplate.ModelResourcePath, null, null, null, false, -1, PrefabPoolManager.PrefabPriority.Medium, null);
                    LogManager.Instance.PrintSingleStepWatch(LogManager.StopWatchType.PreloadSceneSingleDetail, "PreloadModelAsync");
                }
                base.Model.UsePreloadedPrefabPool(modelTemplate.ModelResourcePath);
            }
        }

        /// <summary>
        /// Loads the clip for every audio type in the model's audio template. It skips ids that are
        /// not defined AudioId values or have no audio table row.
        /// </summary>
        private IEnumerator PreloadModelAudioAsync(int modelId)
        {
            LogManager.Instance.StartSingleStepWatch(LogManager.StopWatchType.PreloadSceneSingleDetail, "PreloadModelAudioAsync");
            TableTemplateModel modelTemplate = ManagerMediator.DataManager.GetTableData<TableTemplateModel>(modelId, null);
            if (modelTemplate != null)
            {
                TableTemplateModelAudio modelAudioTemplate = ManagerMediator.DataManager.GetTableData<TableTemplateModelAudio>(modelTemplate.ModelAudioId, null);
                if (modelAudioTemplate != null)
                {
                    int audioType = 0;
                    // Each integer from 0 to the enum count minus 1 is cast to an AudioType.
                    while (audioType < TypeUtils.GetEnumCount<TableTemplateModelAudio.AudioType>())
                    {
                        AudioId audioId = modelAudioTemplate.GetAudioId((TableTemplateModelAudio.AudioType) audioType);
                        if (TypeUtils.IsEnumDefined<AudioId>(audioId))
                        {
                            TableTemplateAudio audioTemplate = ManagerMediator.DataManager.GetTableData<TableTemplateAudio>((int) audioId, null);
                            if (audioTemplate != null)
                            {
                                // The load call is not yielded on, so this whole coroutine
                                // completes in a single step.
                                RSimpleResourceLoader<RAudioClipLoader, UnityEngine.AudioClip>.Load(audioTemplate.ResourcePath, null, false);
                            }
                        }
                        audioType++;
                    }
                }
            }
            LogManager.Instance.PrintSingleStepWatch(LogManager.StopWatchType.PreloadSceneSingleDetail, "PreloadModelAudioAsync");
            yield break;
        }

        private IEnumerator PreloadOtherAsync()
        {
            LogManager.Instance.StartSingleStepWatch(LogManager.StopWatchType.PreloadSceneSingleDetail, "=====》场景预加载其他总时间");
            // Scene types other than Login, Hall and Combat do no extra work but still set the
            // completion flag below.
            switch (base.Model.Template.SceneType)
            {
                case SceneType.Login:
                    yield return this.PreloadLoginAsync();
                    break;

                case SceneType.Hall:
                    yield return this.PreloadHallAsync();
                    break;

                case SceneType.Combat:
                    yield return this.PreloadCombatAsync();
                    // Combat cleanup: every pool still marked false is deleted from the manager.
                    foreach (KeyValuePair<string, bool> pair in base.Model.PreloadedPrefabPools)
                    {
                        if (!pair.Value)
                        {
                            ManagerMediator.ScenePreloadedPrefabPoolManager.DeletePrefabPool(pair.Key);
                        }
                    }
                    break;
            }
            LogManager.Instance.PrintSingleStepWatch(LogManager.StopWatchType.PreloadSceneSingleDetail, "=====》场景预加载其他总时间");
            base.Model.IsPreloadOtherComplete = true;
        }

        /// <summary>
        /// Yields on DynamicSceneManager's scene preload, then sets IsPreloadSceneComplete.
        /// </summary>
        private IEnumerator PreloadSceneAsync()
        {
            LogManager.Instance.StartSingleStepWatch(LogManager.StopWatchType.PreloadSceneSingleDetail, "=====》场景预加载场景总时间");
            yield return ManagerMediator.DynamicSceneManager.PreloadSceneAsync();
            LogManager.Instance.PrintSingleStepWatch(LogManager.StopWatchType.PreloadSceneSingleDetail, "=====》场景预加载场景总时间");
            base.Model.IsPreloadSceneComplete = true;
        }

        /// <summary>
        /// Unlike PreloadModelAsync, this marks the pool used before checking whether it exists. It
        /// then spawns one instance to warm up its animations, effects and audio, and despawns it
        /// afterwards.
        /// </summary>
        private IEnumerator PreloadTankModelAsync(int modelId)
        {
            LogManager.Instance.StartSingleStepWatch(LogManager.StopWatchType.PreloadSceneSingleDetail, "PreloadTankModelAsync");
            TableTemplateModel modelTemplate = ManagerMediator.DataManager.GetTableData<TableTemplateModel>(modelId, null);
            if (modelTemplate != null)
            {
                base.Model.UsePreloadedPrefabPool(modelTemplate.ModelResourcePath);
                if (ManagerMediator.ScenePreloadedPrefabPoolManager.GetPrefabPool(modelTemplate.ModelResourcePath) == null)
                {
                    // Creates the pool without preloading it. The async spawn then passes the
                    // instance to the callback, which stores it in modelGo.
                    SDK.PrefabPool newPrefabPool = ManagerMediator.ScenePreloadedPrefabPoolManager.NewPrefabPool(modelTemplate.ModelResourcePath, null, null, null, false, -1, PrefabPoolManager.PrefabPriority.Medium, null);
                    UnityEngine.GameObject modelGo = null;
                    yield return newPrefabPool.SpawnAsync(true, null, delegate (UnityEngine.GameObject go) {
                        modelGo = go;
                    });
                    // If the spawn fails, it logs and stops. The watch is not printed and nothing
                    // is despawned.
                    if (modelGo == null)
                    {
                        LogManager.LogError("Fail to spawn from prefab pool ", modelTemplate.ModelResourcePath);
                        yield break;
                    }
                    foreach (UDFAnimation udfAnimation in modelGo.GetComponentsInChildren<UDFAnimation>())
                    {
                        // For each UDFAnimation, battle animations load first, then the shared
                        // ids, then their show effects. PreloadEffectHide later reverses the show.
                        yield return udfAnimation.PreloadBattleAnimationsAsync();
                        yield return udfAnimation.PreloadAsync(_preloadAnimationIds);
                        yield return udfAnimation.PreloadEffectShowAsync(_preloadAnimationIds);
                    }
                    yield return this.PreloadModelAudioAsync(modelId);
                    // Waits one extra frame before the effects are hidden.
                    yield return null;
                    foreach (UDFAnimation udfAnimation in modelGo.GetComponentsInChildren<UDFAnimation>())
                    {
                        udfAnimation.PreloadEffectHide();
                    }
                    // Returns the warmed-up instance to its pool.
                    newPrefabPool.Despawn(modelGo);
                    LogManager.Instance.PrintSingleStepWatch(LogManager.StopWatchType.PreloadSceneSingleDetail, "PreloadTankModelAsync");
                }
            }
        }
    }
}
