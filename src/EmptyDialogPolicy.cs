/// <summary>
/// A dialog type that adds nothing to DialogBase except a public constructor.
/// </summary>
class EmptyDialogPolicy:DialogBase{
	public EmptyDialogPolicy(){}
}
