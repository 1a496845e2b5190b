/*
 * Layer blending modes, where Override is 0, so an unset field reads as Override, and Additive is
 * 1.
 */
namespace live2d.framework {
    public enum L2DAnimatorLayerBlendingMode {
        Override = 0,
        Additive = 1
    }
}
