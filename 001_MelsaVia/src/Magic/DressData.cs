using System.Collections.Generic;
using Aries.Common;
using LANVETIALib;

namespace Magic
{
    /// <summary>
    /// A dress with its master row, and what the dress screens show of it: its character, level
    /// totals, spell, leader skill and the note steps and passive skills got. Built from a dress
    /// the player owns, or from a master dress id as a new level 1 dress.
    /// </summary>
    public class DressData
    {
        public MasterDress.Param masterDress;
        public DataDress dataDress;
        public MasterCharacter.Param masterCharacter;
        public MasterDressLevel.Param masterDressLevelMax;
        public MasterDressSpell.Param masterDressSpell;
        public MasterDressLeaderSkill.Param masterDressLeaderSkill;
        public MasterDressNoteSkill.Param[] masterDressNoteSkillList;
        public int rarityAssetId;
        public int dressNameAssetId;
        public bool flagEventDress;
        public int totalDressHp;
        public int totalDressMp;
        public int totalDressAttack;
        public int totalDressDefense;
        public int totalDressCombo;
        public int totalDressNoteStepGet;
        public int totalDressNoteStepMax;

        /// <summary>
        /// An empty dress, filled in by its caller.
        /// </summary>
        public DressData()
        {
        }

        public DressData(int masterDressId)
            : this(new DataDress { masterDressId = masterDressId, dressLevel = 1 })
        {
        }

        /// <summary>
        /// The note steps got are the player's steps of this dress with stepStatus 2, from the
        /// dress list (DressListAllTask).
        /// </summary>
        public DressData(DataDress dataDress)
        {
            var master = InvariablyStaticMonoBehaviour<MasterLoader>.Instance;
            this.dataDress = dataDress;
            masterDress = master.masterDress[dataDress.masterDressId];
            masterCharacter = master.masterCharacter[masterDress.masterCharacterId];
            rarityAssetId = masterDress.rarity;
            dressNameAssetId = masterDress.dressAssetId;
            flagEventDress = master.EventEspecialDress.param.Exists(x => x.masterDressId == masterDress.masterDressId);

            totalDressHp = masterDress.hp;
            totalDressMp = masterDress.mp;
            totalDressAttack = masterDress.baseAttack;
            totalDressDefense = masterDress.baseDefense;
            foreach (var level in master.DressLevel.param)
            {
                if (level.dressLevelType != masterDress.dressLevelType)
                {
                    continue;
                }
                if (masterDressLevelMax == null || level.level > masterDressLevelMax.level)
                {
                    masterDressLevelMax = level;
                }
                if (level.level == dataDress.dressLevel)
                {
                    totalDressHp += level.addHp;
                    totalDressMp += level.addMp;
                    totalDressAttack += level.addAttack;
                    totalDressDefense += level.addDefense;
                    totalDressCombo += level.addComboCount;
                }
            }

            masterDressSpell = master.DressSpell.param.Find(x => x.masterDressSpellId == masterDress.dressSpellId);
            masterDressLeaderSkill = master.DressLeaderSkill.param.Find(x => x.masterDressLeaderSkillId == masterDress.masterDressLeaderSkillId);

            foreach (var step in master.masterDressNoteStep.Values)
            {
                if (step.masterDressNoteId == masterDress.masterDressNoteId)
                {
                    totalDressNoteStepMax++;
                }
            }
            var noteSkills = new List<MasterDressNoteSkill.Param>();
            var dataSteps = SingletonMonoBehaviour<MemoryDataStore>.Instance.GetModel<DataDressNoteStepAll[]>() ?? new DataDressNoteStepAll[0];
            foreach (var dataStep in dataSteps)
            {
                if (dataStep.dataDressId != dataDress.dataDressId || dataStep.stepStatus != 2)
                {
                    continue;
                }
                totalDressNoteStepGet++;
                MasterDressNoteStep.Param step;
                if (master.masterDressNoteStep.TryGetValue(dataStep.masterDressNoteStepId, out step))
                {
                    var skill = master.DressNoteSkill.param.Find(x => x.masterDressNoteSkillId == step.masterDressNoteSkillId);
                    if (skill != null)
                    {
                        noteSkills.Add(skill);
                    }
                }
            }
            masterDressNoteSkillList = noteSkills.ToArray();
        }

        /// <summary>
        /// The dress this one evolved from, as a master dress; null if it is not an evolved dress.
        /// </summary>
        public DressData getDressDataBoforeEvolve()
        {
            var evolve = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.DressEvolve.param.Find(x => x.afterMasterDressId == masterDress.masterDressId);
            return evolve == null ? null : new DressData(evolve.beforeMasterDressId);
        }

        /// <summary>
        /// The dress this one evolves into, as a master dress; null if it has no evolution.
        /// </summary>
        public DressData getDressDataAfterEvolve()
        {
            var evolve = InvariablyStaticMonoBehaviour<MasterLoader>.Instance.DressEvolve.param.Find(x => x.beforeMasterDressId == masterDress.masterDressId);
            return evolve == null ? null : new DressData(evolve.afterMasterDressId);
        }
    } //class DressData
} //namespace Magic
