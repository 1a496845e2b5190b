/*
 * Specializes DestroyComponent for TutorialBattleObject and overrides nothing; its constructor
 * passes processor, config and parameter unchanged to the base.
 */
using LitJson;
using UnityEngine;

namespace MelsaVia
{
    public class TutorialBattleRemoveComponent : DestroyComponent<TutorialBattleObject>
    {
        public TutorialBattleRemoveComponent(Processor processor, Config config, TutorialBattleRemoveParameter parameter) : base(
            processor, config, parameter)
        {
        }
    }
}
