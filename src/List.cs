/*
 * Declares an empty generic class with two type parameters and no members.
 */
namespace CYVADOR
{
    internal class List<T1, T2>
    {
        public List()
        {
        }
    }
}
