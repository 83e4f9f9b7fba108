using UnityEngine;

/// <summary>
/// One member of a ToggleGroupController: selecting it shows its mark and deselects the others.
/// </summary>
public class ToggleMemberController : MonoBehaviour {
	[SerializeField]
	private GameObject mark;
	[SerializeField]
	private ToggleGroupController group;

	public void Selected()
	{
		mark.SetActive(true);
		group.DeSelectedMember(this);
	}

	public void Deselected()
	{
		mark.SetActive(false);
	}
}
