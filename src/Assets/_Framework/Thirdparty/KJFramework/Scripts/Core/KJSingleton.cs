// Lazily created singleton: the instance is stored before OnInitialize runs, so pools can reach each other while filling.
public class KJSingleton<T> where T : class, new()
{
	static T instance;

	public static T Singleton
	{
		get
		{
			if (instance == null)
				Initialize();
			return instance;
		}
	}

	public static void Initialize()
	{
		if (instance != null)
			return;
		instance = new T();
		var singleton = instance as KJSingleton<T>;
		if (singleton != null)
			singleton.OnInitialize();
	}

	protected virtual void OnInitialize() { }
}
