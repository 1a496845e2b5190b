namespace MelsaVia
{
	/// <summary>
	/// ElseIf or Else reached from the branch above it: that branch ran, so the script goes on after the EndIf.
	/// (IfComponent tests the exp when it looks for the branch to run.)
	/// </summary>
	public class ElseIfComponent : AbstractComponent
	{
		public ElseIfComponent(Processor processor, Config config, AbstractParameter parameter) : base(processor, config)
		{
		}

		public override void Start()
		{
			processor.Jump(this, IfComponent.FindEndIf(processor.parameters, processor.currentIndex));
		}
	}
}
