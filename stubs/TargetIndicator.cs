// Stand-in for the off-screen target indicator: it draws nothing and holds the object it points at.
using UnityEngine;

public class TargetIndicator : MonoBehaviour
{
	public GameObject m_targetIconOffScreen;
}
