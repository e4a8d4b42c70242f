/*
 * Singleton holding the scene module's strange signals in command, view and service groups. Only
 * the command group defines signals.
 */
namespace com.bribevex.Context.Game.Scene
{
    using com.bribevex.Common;
    using strange.extensions.signal.impl;

    public class SceneSignalManager : Singleton<SceneSignalManager>
    {
        public readonly CommandManager CommandSignalManager = new CommandManager();
        public readonly ViewManager ViewSignalManager = new ViewManager();
        public readonly ServiceManager ServiceSignalManager = new ServiceManager();

        public class CommandManager
        {
            /// <summary>
            /// Carries the change-scene parameters that SceneContext routes to ChangeSceneCommand.
            /// </summary>
            public readonly global::strange.extensions.signal.impl.Signal<ChangeSceneCommand.CommandParam> ChangeSceneSignal = new global::strange.extensions.signal.impl.Signal<ChangeSceneCommand.CommandParam>();
            public readonly global::strange.extensions.signal.impl.Signal LoadSceneSignal = new global::strange.extensions.signal.impl.Signal();
            public readonly global::strange.extensions.signal.impl.Signal PreloadSceneSignal = new global::strange.extensions.signal.impl.Signal();
            /// <summary>
            /// SceneContext binds no command to this signal, or to the next two.
            /// </summary>
            public readonly global::strange.extensions.signal.impl.Signal OnLoadSceneFinishStep1Signal = new global::strange.extensions.signal.impl.Signal();
            public readonly global::strange.extensions.signal.impl.Signal OnLoadSceneFinishStep2Signal = new global::strange.extensions.signal.impl.Signal();
            public readonly global::strange.extensions.signal.impl.Signal OnAfterShowCameraSignal = new global::strange.extensions.signal.impl.Signal();
            /// <summary>
            /// A payload of true shows the loading screen and false hides it.
            /// ShowOrHideSceneLoadingCommand handles it.
            /// </summary>
            public readonly global::strange.extensions.signal.impl.Signal<bool> ShowOrHideSceneLoadingSignal = new global::strange.extensions.signal.impl.Signal<bool>();
        }

        public class ServiceManager
        {
        }

        public class ViewManager
        {
        }
    }
}
