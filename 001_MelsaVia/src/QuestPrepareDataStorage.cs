/*
 * Tracks whether party data must be fetched again, through a lazily created shared instance.
 * Connection sends a short prepare request for a battle and clears the dirty flag on success.
 * OnPartyDataEdit sets the flag, and SkipPartyDataConnection clears it without a request.
 */
using Aries.Common;
using UnityEngine;
using Magic;

public class QuestPrepareDataStorage
{
    private static QuestPrepareDataStorage instance;
    /// <summary>
    /// Starts true, so the first PartyDataConnection always requests party data.
    /// </summary>
    private bool isPartyDataDirty = true;
    public QuestPrepareDataStorage()
    {
    }

    public static QuestPrepareDataStorage Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new QuestPrepareDataStorage();
            }
            return instance;
        }
    }

    public void Connection( int battleId, System.Action callBack)
    {
        var request = new QuestPrepareShortRequest(battleId);

        ConnectionTaskRunner.Run(
            new QuestPrepareShortTask(
                request,
                () =>
                {
                    this.isPartyDataDirty = false;
                    callBack();
                }));
    }

    public void OnPartyDataEdit()
    {
        this.isPartyDataDirty = true;
    }

    public void SkipPartyDataConnection()
    {
        this.isPartyDataDirty = false;
    }

    public void PartyDataConnection(System.Action callBack)
    {
        // When the data is clean, the callback runs at once without a request.
        if (this.isPartyDataDirty)
        {
            ConnectionTaskRunner.Run(
                new PartyEditListTask(
                    () =>
                    {
                        this.isPartyDataDirty = false;
                        callBack();
                    }));
        }
        else
        {
            callBack();
            this.isPartyDataDirty = false;
        }
    }
}
