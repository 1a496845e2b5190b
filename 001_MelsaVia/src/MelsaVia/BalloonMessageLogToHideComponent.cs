/*
 * Specializes AnimationOutAtOnceComponent for BalloonMessageObject; the constructor hands its
 * BalloonMessageLogToHideParameter straight to the base and nothing is overridden.
 */
using UnityEngine;
using LitJson;

namespace MelsaVia
{
    public class BalloonMessageLogToHideComponent : AnimationOutAtOnceComponent<BalloonMessageObject>
    {
        public BalloonMessageLogToHideComponent(Processor processor, Config config, BalloonMessageLogToHideParameter parameter)
		: base(processor, config, parameter)
        {
        }
    }
}
