/*
 * Specializes LayeredLayerComponent for BalloonFaceObject; the constructor only forwards
 * processor, config and parameter to the base.
 */
using LitJson;
using UnityEngine;

namespace MelsaVia
{
    public class BalloonfaceLayerComponent : LayeredLayerComponent<BalloonFaceObject>
    {
        public BalloonfaceLayerComponent(Processor processor, Config config, BalloonfaceLayerParameter parameter) :
            base(processor, config, parameter)
        {
        }
    }
}
