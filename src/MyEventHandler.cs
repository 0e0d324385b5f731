/// <summary>
/// Game-wide events as plain delegate fields: callers test them for null before raising them.
/// </summary>
public class MyEventHandler {

	public delegate void InventoryHandler(string cat, string name, float damage);

	// Raised by GamePlayInventory when an item is selected; DamageEffectManager listens while
	// enabled.
	public static InventoryHandler UpdateInventory;
}
