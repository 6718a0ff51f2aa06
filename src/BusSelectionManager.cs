using UnityEngine;

/// <summary>
/// The bus the player picked before the level: 1-4 single decker, 5-8 double decker, 9 school bus.
/// It is set before the level is built.
/// </summary>
public class BusSelectionManager : MonoBehaviour {

	public static int selected_bus;
}
