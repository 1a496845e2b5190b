/*
 * Holds the client's server and CDN addresses, application ids and secrets, filled in when the
 * object is built. Every property has a private setter, so only the constructor and Configure
 * assign them.
 */
using System.Collections.Generic;
using Aries.Common;

public class ApplicationData
{
    public ApplicationData()
    {
        option = new Dictionary<string, string>();
        // The option map and its storeType entry exist before Configure runs. Configure never
        // touches option, so calling it again keeps this entry.
        option["storeType"] = "google";
        Configure();
    }

    public string serverDomain { get; private set; }
    public string cdnAddress { get; private set; }

    public string applicationIdRaw { get;  private set; }
    public string applicationId { get; private set; }
    public string applicationSecret { get; private set; }

    public string moderationApplicationId { get; private set; }
    public string moderationApplicationSecret { get; private set; }

    public string hockeyAppApplicationId { get; private set; }

    public Dictionary<string, string> option { get; private set; }

    //アトラス計測用
    public string atlasApplicationId { get; private set; }
    public string atlasApplicationSecret { get; private set; }

    /// <summary>
    /// Public and idempotent: a second call writes the same literals over every setting again.
    /// </summary>
    public void Configure()
    {
        serverDomain = "api.game-server.example";

        cdnAddress = "static.game-cdn.example";

        applicationIdRaw = "YOUR_APPLICATION_ID_RAW";
        applicationId = "YOUR_APPLICATION_ID";
        applicationSecret = "YOUR_APPLICATION_SECRET";

        moderationApplicationId = "YOUR_MODERATION_APPLICATION_ID";
        moderationApplicationSecret = "YOUR_MODERATION_APPLICATION_SECRET";

        hockeyAppApplicationId = "YOUR_HOCKEYAPP_APPLICATION_ID";

        atlasApplicationId = "YOUR_ATLAS_APPLICATION_ID";
        atlasApplicationSecret = "YOUR_ATLAS_APPLICATION_SECRET";
    }
}
