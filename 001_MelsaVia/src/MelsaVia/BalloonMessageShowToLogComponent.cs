/*
 * Specializes AnimationBackwardAtOnceComponent for BalloonMessageObject; its constructor only
 * forwards processor, config and parameter to that base class.
 */
using UnityEngine;
using LitJson;

namespace MelsaVia
{
    public class BalloonMessageShowToLogComponent : AnimationBackwardAtOnceComponent<BalloonMessageObject>
    {
        public BalloonMessageShowToLogComponent(Processor processor, Config config, BalloonMessageShowToLogParameter parameter)
            : base(processor, config, parameter)
        {
        }
    }
}
