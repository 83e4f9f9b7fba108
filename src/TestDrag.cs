/*
 * Builds a 3-by-4 table of labels in Start and logs the cell chosen by the inspector fields
 * through a context-menu command.
 */
using UnityEngine;
using System.Collections.Generic;

public class TestDrag : MonoBehaviour {
	
	public int one;
	public int two;
	
	public List<List<string>> lists = new List<List<string>> ();
	void Start () {
		List<string> a = new List<string> ();
		a.Add ("a1");
		a.Add ("a2");
		a.Add ("a3");
		a.Add ("a4");
		
		List<string> b = new List<string> ();
		b.Add ("b1");
		b.Add ("b2");
		b.Add ("b3");
		b.Add ("b4");
		
		List<string> c = new List<string> ();
		c.Add ("c1");
		c.Add ("c2");
		c.Add ("c3");
		c.Add ("c4");
		
		lists.Add (a);
		lists.Add (b);
		lists.Add (c);
	}
	
	[ContextMenu("Print")]
	public void Print () {
		// one picks the list (0–2) and two the item (0–3), so one=1, two=2 logs b3. Out-of-range
		// values throw.
		Debug.Log (lists [one] [two]);
	}
}
