/*
 * Holds an empty class with a constructor that does nothing.
 */
namespace AiZhanSpider
{
    public class Common
    {
        public Common()
        {
        }

    }
}
