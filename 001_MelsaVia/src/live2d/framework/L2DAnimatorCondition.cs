/*
 * Serializable condition that pairs a comparison mode with a parameter name and a float threshold.
 */
using System;

namespace live2d.framework {
    [Serializable]
    public struct L2DAnimatorCondition {
        public L2DAnimatorConditionMode mode;
        public string parameter;
        public float threshold;
    }
}
