/*
 * Comparison modes for animator conditions, with fixed values from 1 to 7 and no member at 5.
 */
namespace live2d.framework {
    public enum L2DAnimatorConditionMode {
        If = 1,
        IfNot = 2,
        Greater = 3,
        Less = 4,
        Equals = 6,
        NotEqual = 7
    }
}
