/*
 * Holds level rows. Each Param gives an enemyLevelType and a level number, with four float
 * coefficients for HP, MP, attack and defense. The table keeps the rows in a list and round-trips
 * them through SerializationInfo under "param", each Param reading and writing its six fields by
 * name.
 */
using System;
using UnityEngine;
using LitJson;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class MasterEnemyLevel
{

    public MasterEnemyLevel()
    {
        param = new List<Param>();
    }
    public MasterEnemyLevel(SerializationInfo info, StreamingContext context)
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
            // Nothing here checks that enemyLevelType and level pairs are distinct or that levels
            // run without gaps; the list holds whatever rows were read.
            enemyLevelType = (int)info.GetValue("enemyLevelType",typeof(int));
            level = (int)info.GetValue("level",typeof(int));
            // The coefficients are floats with no range check, so a value of 0 or below is kept as
            // stored.
            coefficientHp = (float)info.GetValue("coefficientHp",typeof(float));
            coefficientMp = (float)info.GetValue("coefficientMp",typeof(float));
            coefficientAttack = (float)info.GetValue("coefficientAttack",typeof(float));
            coefficientDefense = (float)info.GetValue("coefficientDefense",typeof(float));
        }

        public int enemyLevelType { get; private set; } 
        public int level { get; private set; } 
        public float coefficientHp { get; private set; } 
        public float coefficientMp { get; private set; } 
        public float coefficientAttack { get; private set; } 
        public float coefficientDefense { get; private set; } 
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("enemyLevelType",enemyLevelType);
            info.AddValue("level",level);
            info.AddValue("coefficientHp",coefficientHp);
            info.AddValue("coefficientMp",coefficientMp);
            info.AddValue("coefficientAttack",coefficientAttack);
            info.AddValue("coefficientDefense",coefficientDefense);
        }
    }
}
