/*
 * Interface for writing plain messages at two levels, info and error.
 */
namespace Core.Logging
{
    public interface ICoreLogger
    {
        void Info(string message);

        void Error(string message);
    }
}
