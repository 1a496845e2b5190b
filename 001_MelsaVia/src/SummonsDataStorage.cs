/*
 * Caches summon counts per master summons id, split by a bool into single and multi entries, on a
 * lazily created shared instance. putSummonsCount stores counts, getSummonsCount reads them, and
 * ClearSummonsCount drops them all.
 */
using UnityEngine;
using System.Collections.Generic;
using Magic;
using Aries.Client.NGUIComponents;
using Aries.Common;

// ガチャ回数関係のデータ管理。
public class SummonsDataStorage
{
	/// <summary>
	/// シングルトンインスタンス
	/// </summary>
	private static SummonsDataStorage _instance = null;
	
	public SummonsDataStorage ()
	{
		
	}
	
	public static SummonsDataStorage Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new SummonsDataStorage();
			}
			return _instance;
		}
	}

    private Dictionary<int, Dictionary<bool, int>> summonsCountDict 
        = new Dictionary<int, Dictionary<bool, int>>();

    /// <summary>
    /// An unknown id or mode returns 0, the same value as a stored zero.
    /// </summary>
    public int getSummonsCount(int masterSummonsId, bool isMulti)
    {
        if (summonsCountDict.ContainsKey(masterSummonsId) &&
            summonsCountDict[masterSummonsId].ContainsKey(isMulti)) 
        {
            return summonsCountDict[masterSummonsId][isMulti];
        }
        return 0;
    }

    public void putSummonsCount(DataSummonsCount dataSummonsCount)
    {
        // The inner map is created on first use of an id. A later put for the same id and mode
        // overwrites the stored count.
        if (!summonsCountDict.ContainsKey(dataSummonsCount.masterSummonsId))
        {
            summonsCountDict[dataSummonsCount.masterSummonsId] = new Dictionary<bool, int>();
        }
        summonsCountDict[dataSummonsCount.masterSummonsId][dataSummonsCount.isMulti] 
            = dataSummonsCount.count;
    }

    public void putSummonsCount(DataSummonsCount[] dataSummonsCountList)
    {
        foreach (DataSummonsCount dataSummonsCount in dataSummonsCountList)
        {
            putSummonsCount(dataSummonsCount);
        }
    }

    public void ClearSummonsCount()
    {
        summonsCountDict.Clear();
    }
}
