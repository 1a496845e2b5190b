/*
 * Adds timed In and Out calls to the alpha and in/out contracts, each with an easing type
 * defaulting to Linear and an optional callback.
 */
using System;
using UnityEngine;

namespace MelsaVia {
    public interface IAlphaInOutObject : IAlphaObject, IInOutObject {
        void In(float time,GoEaseType easeType =GoEaseType.Linear,Action callback = null);

        void Out(float time,GoEaseType easeType =GoEaseType.Linear,Action callback = null);
    }
}
