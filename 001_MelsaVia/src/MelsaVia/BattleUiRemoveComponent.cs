/*
 * Specializes DestroyComponent for BattleUIObject and overrides nothing; the constructor forwards
 * processor, config and parameter unchanged.
 */
using LitJson;
using UnityEngine;

namespace MelsaVia
{
    public class BattleUiRemoveComponent : DestroyComponent<BattleUIObject>
    {
        public BattleUiRemoveComponent(Processor processor, Config config, BattleUiRemoveParameter parameter) : base(
            processor, config, parameter)
        {
        }
    }
}
