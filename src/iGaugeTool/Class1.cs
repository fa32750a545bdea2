/*
 * Declares an empty public class whose constructor does nothing.
 */
namespace iGaugeTool
{
    public class Class1
    {
		public Class1()
		{
			
		}
    
    }
}
