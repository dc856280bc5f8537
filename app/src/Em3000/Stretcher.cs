namespace app
{
	/// <summary>
	/// The stretcher (担架) prop. An enemy hit by an object that carries this component takes it as
	/// a stretcher hit (Em3000DamageController, Em8000DamageDecider); the component itself only
	/// marks the object.
	/// </summary>
	public class Stretcher : DoomsBehavior
	{
	}
}
