/*
 * Specializes LayeredorderComponent for BalloonFaceObject; the constructor only forwards
 * processor, config and parameter and adds no behavior.
 */
using LitJson;
using UnityEngine;

namespace MelsaVia
{
    public class BalloonfaceOrderComponent : LayeredorderComponent<BalloonFaceObject>
    {
        public BalloonfaceOrderComponent(Processor processor, Config config, BalloonfaceOrderParameter parameter) :
            base(processor, config, parameter)
        {
        }
    }
}
