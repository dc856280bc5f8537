/*
 * Numbers collision layers by position up to Sound at eighteen, then jumps to SystemCastRay at
 * thirty and SystemCastShape at thirty-one.
 */
namespace app.Havok
{
	public enum LayerType
	{
		CollideAll,
		CollideNone,
		Dummy02,
		Background,
		Rigidbody,
		Ragdoll,
		Character,
		Dummy07,
		ClothAccessory,
		ClothProps,
		ClothBackground,
		ClothCharacter,
		Dummy12,
		RagdollLive,
		RagdollDead,
		Dummy15,
		Dummy16,
		Dummy17,
		Sound,
		SystemCastRay = 30,
		SystemCastShape,
	}
}
