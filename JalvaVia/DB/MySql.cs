/*
 * An empty class that holds no state and has no behavior.
 */
namespace JalvaVia.DB
{
    public class MySql
    {
        public MySql()
        {
        }
    }
}
