using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
    //Создадим статическую переменную, суть в которой все обращения к ней идут напрямую к классу, а не к объекту
    private static T instance;
    /// <summary>
    /// Stays null until the first object of this type runs Awake.
    /// </summary>
    public static T Instance { get { return instance; } }

    //Awake () {}- метод, жизненный цикл которого проходит на этапе запуска кода
    //Проверяет, существует ли уже инстанс; если да - удаляет этот объект.
    //Если  инстанса нет, указываем что передаваемый в сингтон объект является этим
    private void Awake()
    {
        // A later copy destroys its whole GameObject, and the first instance is kept.
        if (instance != null && gameObject != null)
        { 
            Destroy(gameObject); 
        }
        else
        {
            instance = (T)this;
        }
        // DontDestroyOnLoad applies only to root objects, so a child stays with its parent.
        if (!transform.parent)
        {
            DontDestroyOnLoad(gameObject);
        }
    }
}
