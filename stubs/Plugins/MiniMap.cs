// Stand-ins for the bl_MiniMap minimap and bl_MMCompass compass assets: they only hold what they show.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
	public static bl_MiniMap instance;
	public GameObject m_Target;

	void Awake() { instance = this; }
}

public class bl_MMCompass : MonoBehaviour
{
	public static bl_MMCompass instance;
	public Transform Target;

	void Awake() { instance = this; }
}
