/*
 * Holds attack motion rows. Each Param ties an enemyCharacterId and a state machine tag to an
 * attack motion index, push and blow filters, an attack name, six float values and a useXScale
 * flag. The table round-trips its rows through SerializationInfo under "param", and each Param
 * reads and writes its thirteen fields by name. The columns mix int, float, string and bool, so
 * each read must ask for the same type that the matching write stored.
 */
using System;
using UnityEngine;
using LitJson;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterEnemyAttackMotion
{

    public MasterEnemyAttackMotion()
    {
        param = new List<Param>();
    }
    public MasterEnemyAttackMotion(SerializationInfo info, StreamingContext context)
    {
        param = new List<Param>((Param[])info.GetValue("param",typeof(Param[])));
    }

    public List<Param> param { get; private set; }

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        info.AddValue("param", param.ToArray());
    }


    [Serializable]
    public class Param
    {

        public Param()
        {
        }
        public Param(SerializationInfo info, StreamingContext context)
        {
            // Nothing checks that enemyCharacterId, stateMachineTag or attackMotionIndex are
            // unique, so rows with equal values are all kept.
            enemyCharacterId = (int)info.GetValue("enemyCharacterId",typeof(int));
            stateMachineTag = (string)info.GetValue("stateMachineTag",typeof(string));
            attackMotionIndex = (int)info.GetValue("attackMotionIndex",typeof(int));
            pushdFilter = (int)info.GetValue("pushdFilter",typeof(int));
            blownFilter = (int)info.GetValue("blownFilter",typeof(int));
            attackName = (string)info.GetValue("attackName",typeof(string));
            // GetValue is asked for typeof(float) and the result is unboxed with a float cast.
            // Changing a column to double needs this read and the property changed together, while
            // AddValue picks its overload from the property type.
            showNameDelay = (float)info.GetValue("showNameDelay",typeof(float));
            attackRange = (float)info.GetValue("attackRange",typeof(float));
            autoDirectionHeightBounce = (float)info.GetValue("autoDirectionHeightBounce",typeof(float));
            reverseTargetPar = (float)info.GetValue("reverseTargetPar",typeof(float));
            targetPositionOffset = (float)info.GetValue("targetPositionOffset",typeof(float));
            defaultAttackTranslateX = (float)info.GetValue("defaultAttackTranslateX",typeof(float));
            useXScale = (bool)info.GetValue("useXScale",typeof(bool));
        }

        public int enemyCharacterId { get; private set; } 
        public string stateMachineTag { get; private set; } 
        public int attackMotionIndex { get; private set; } 
        public int pushdFilter { get; private set; } 
        public int blownFilter { get; private set; } 
        public string attackName { get; private set; } 
        public float showNameDelay { get; private set; } 
        public float attackRange { get; private set; } 
        public float autoDirectionHeightBounce { get; private set; } 
        public float reverseTargetPar { get; private set; } 
        public float targetPositionOffset { get; private set; } 
        public float defaultAttackTranslateX { get; private set; } 
        public bool useXScale { get; private set; } 
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("enemyCharacterId",enemyCharacterId);
            info.AddValue("stateMachineTag",stateMachineTag);
            info.AddValue("attackMotionIndex",attackMotionIndex);
            info.AddValue("pushdFilter",pushdFilter);
            info.AddValue("blownFilter",blownFilter);
            info.AddValue("attackName",attackName);
            // showNameDelay and the other float properties use the float overload of AddValue, so
            // they are stored as float and read back through the typeof(float) requests in the
            // constructor.
            info.AddValue("showNameDelay",showNameDelay);
            info.AddValue("attackRange",attackRange);
            info.AddValue("autoDirectionHeightBounce",autoDirectionHeightBounce);
            info.AddValue("reverseTargetPar",reverseTargetPar);
            info.AddValue("targetPositionOffset",targetPositionOffset);
            info.AddValue("defaultAttackTranslateX",defaultAttackTranslateX);
            info.AddValue("useXScale",useXScale);
        }
    }
}
