// Stand-in for strange-ioc's IBaseSignal (the IoC library is not here): the untyped face of every signal.
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.api
{
    public interface IBaseSignal
    {
        void AddListener(Action<IBaseSignal, object[]> callback);
        void RemoveListener(Action<IBaseSignal, object[]> callback);
        List<Type> GetTypes();
    }
}
