/*
 * Counter whose each call returns one more than the last, starting at 1.
 */
namespace DiscoDave
{
    public class IdSource
    {
        private int _id;

        public IdSource() {}

        public int NextId()
        {
            _id += 1;
            return _id;
        }
    }
}
