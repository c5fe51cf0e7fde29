/*
 * Declares an empty class whose only member is a parameterless constructor that does nothing.
 */
namespace BrataTix.Module.CaptureScreen.CaptureThumb
{
    public class DataFrameFetch
    {
        public DataFrameFetch()
        {

        }

    }

}
