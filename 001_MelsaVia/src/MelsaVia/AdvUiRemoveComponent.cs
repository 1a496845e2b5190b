/*
 * Specializes the generic DestroyComponent base for AdvUIObject and adds no members, so all of its
 * behavior is inherited.
 */
using LitJson;
using UnityEngine;

namespace MelsaVia
{
    public class AdvUiRemoveComponent : DestroyComponent<AdvUIObject>
    {
        public AdvUiRemoveComponent(Processor processor, Config config, AdvUiRemoveParameter parameter) : base(processor, config, parameter)
        {
        }
    }
}
