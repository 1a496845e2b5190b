/*
 * Specializes DestroyComponent for ReverseColliderObject and overrides nothing; its constructor
 * passes processor, config and parameter unchanged to the base.
 */
using LitJson;
using UnityEngine;

namespace MelsaVia
{
    public class ReverseColliderRemoveComponent : DestroyComponent<ReverseColliderObject>
    {
        public ReverseColliderRemoveComponent(Processor processor, Config config, ReverseColliderRemoveParameter parameter) :
            base(processor, config, parameter)
        {
        }
    }
}
