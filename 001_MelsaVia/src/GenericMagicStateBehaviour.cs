/// <summary>
/// A state nested in a state of type T; parent is that state.
/// </summary>
public class GenericMagicStateBehaviour<T> : MagicStateBehaviour where T : MagicStateBehaviour
{
	public T parent
	{
		get { return parentBehaviour as T; }
	}
}
