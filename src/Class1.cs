using UnityEngine;

/// <summary>
/// Minimal Singleton subclass whose only content is one public string field.
/// </summary>
public class Class1 : Singleton<Class1> {
		public string date = "10/12/2015";
		
} // public class Class1
