/*
 * Specializes DestroyComponent for BalloonFaceObject without adding members; the constructor hands
 * all three arguments to the base.
 */
using LitJson;
using UnityEngine;

namespace MelsaVia
{
    public class BalloonfaceRemoveComponent : DestroyComponent<BalloonFaceObject>
    {
        public BalloonfaceRemoveComponent(Processor processor, Config config,
            BalloonfaceRemoveParameter parameter) : base(processor, config, parameter)
        {
        }
    }
}
