namespace cs
{
	/// <summary>
	/// Layer numbers of the cats: CharacterCollide for a normal cat, NewNecoTouch while it is
	/// shown as a new cat.
	/// </summary>
	public enum Layers
	{
		CharacterCollide = 8,
		NewNecoTouch = 9
	}
}
