using UnityEngine;

public abstract class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;
	
	public static T Instance
	{
		get
		{
				// Unity's == reports a destroyed component as null, so a destroyed instance is
				// searched for again or recreated.
				if (instance == null)
				{
					// Search for existing instance.
					instance = (T) FindObjectOfType(typeof(T));
					
					// Create new instance if one doesn't already exist.
					if (instance == null)
					{
						// Need to create a new GameObject to attach the singleton to.
						var singletonObject = new GameObject();
						instance = singletonObject.AddComponent<T>();
						singletonObject.name = instance.GetType().Name;
					}
				}
				
				return instance;
		}
	}
} // public abstract class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
