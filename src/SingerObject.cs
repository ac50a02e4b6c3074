/// <summary>
/// Lazily creates one shared T on the first read of inst.
/// </summary>
public class SingerObject<T> where T:new() {
    private static T _inst;

    public static T inst {
        get {
            if (_inst==null) {
                _inst = new T();
            }
            return _inst;
        }

    }

}
