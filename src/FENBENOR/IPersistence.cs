/*
 * Key-value storage contract with an existence check, plus Lookup, which pairs a value with
 * whether it exists.
 */
namespace FENBENOR
{
    public struct Lookup<T>
    {
        public bool Exists;
        public T Data;
    }

    public interface IPersistence
    {
        bool Contains(string key);

        void Store<T>(string key, T data);
        T Get<T>(string key);
    }
}
