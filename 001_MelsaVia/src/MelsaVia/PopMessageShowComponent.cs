/*
 * Shows a pop message through the AnimationInComponent start, then may replace the processor's
 * local wait time with a value taken from the named instance's text.
 */
using UnityEngine;
using LitJson;

namespace MelsaVia
{
	public class PopMessageShowComponent : AnimationInComponent<PopMessageObject>
	{
        /// <summary>
        /// Kept so that Start can cast it to MagicConfig and read adjustAutoWaitTimeWords.
        /// </summary>
        public Config config { get; private set; }
        public PopMessageShowComponent(Processor processor, Config config, PopMessageShowParameter parameter)
		: base(processor, config, parameter)
        {
            this.config = config;
        }
        public override void Start()
        {
            base.Start();

            var instance = processor.GetInstance<PopMessageObject>(name);
            // The wait time is left alone when an auto wait time is already set on the processor,
            // or when no instance has this name.
            if (instance != null && !processor.isSetAutoWaitTime)
            {
                var autoWaitTime = MagicSystemUtility.CheckStringNumToTime(instance.GetMessage());
                if (autoWaitTime > 0.0f)
                {
                    // The wait time is the message-derived time plus the configured adjustment;
                    // for example, 1.5 plus 0.5 gives 2.0.
                    processor.localWaitTime = autoWaitTime + ((MagicConfig)config).adjustAutoWaitTimeWords;
                }
            }

        }
    }
}
