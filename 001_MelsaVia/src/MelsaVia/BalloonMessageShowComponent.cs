/*
 * Shows a balloon message through the AnimationInComponent start, then sets the processor's local
 * wait time from the named instance's message, unless the processor already has an auto wait time
 * set.
 */
using UnityEngine;
using LitJson;

namespace MelsaVia
{
	public class BalloonMessageShowComponent : AnimationInComponent<BalloonMessageObject>
	{
        public Config config { get; private set; }

        public BalloonMessageShowComponent(Processor processor, Config config, BalloonMessageShowParameter parameter)
			: base(processor, config, parameter)
        {
            this.config = config;
        }

        public override void Start()
		{
            base.Start();

            var instance = processor.GetInstance<BalloonMessageObject>(name);
            if (instance != null && !processor.isSetAutoWaitTime)
            {
                var autoWaitTime = MagicSystemUtility.CheckStringNumToTime(instance.GetMessage());
                // A result of zero or less leaves localWaitTime as it was.
                if (autoWaitTime > 0.0f)
                {
                    // The config must be a MagicConfig, or the cast throws. For example, 2.0 from
                    // the message plus an adjustment of 0.5 gives 2.5.
                    processor.localWaitTime = autoWaitTime + ((MagicConfig)config).adjustAutoWaitTimeWords;
                }
            }
        }
    }
}
