/*
 * Parameter kinds for the animator controller, with fixed, non-consecutive values 1, 3, 4 and 9.
 */
namespace live2d.framework {
    public enum L2DAnimatorControllerParameterType {
        Float = 1,
        Int = 3,
        Bool = 4,
        Trigger = 9
    }
}
