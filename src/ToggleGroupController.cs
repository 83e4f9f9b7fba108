/*
 * Holds a serialized list of toggle members; it can deselect all but one member, or select one by
 * index, which throws for an index outside the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ToggleGroupController : MonoBehaviour {
	[SerializeField]
	private List<ToggleMemberController> listMember = new List<ToggleMemberController>();
	
	/// <summary>
	/// Compares references, so a member absent from the list leaves every listed member deselected.
	/// </summary>
	public void DeSelectedMember(ToggleMemberController member)
	{
		foreach(ToggleMemberController e in listMember)
		{
			if(e != member)
			{
				e.Deselected();
			}
		}
	}
	
	public void SelectedMember(int index)
	{
		listMember[index].Selected();
	}
}
