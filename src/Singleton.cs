/// <summary>
/// Plain, non-component singleton: Instance is made with new T() on first use and kept for the
/// whole run.
/// </summary>
public class Singleton<T> where T : class, new()
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new T();
			}
			return instance;
		}
	}
}
