/// <summary>
/// Game-wide singleton: created on first use and, being no scene object, kept across scene loads.
/// </summary>
public class SingletonGame<T> where T : class, new()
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
