/*
 * Exposes an authors string on the single instance that SingletonMonoBehaviour finds or creates.
 */
using UnityEngine;

public class MonoClass : SingletonMonoBehaviour<MonoClass> {
	
	public string authors = "Alex Example - Sam Sample";
	

} // public class MonoClass
