/*
 * Declares one method that takes name, domain and _VitualPath strings and returns a bool.
 */
namespace Rallelix.Framework.Library
{
    public interface IServiceChanger
    {
        bool ServiceChange(string _Name, string _Domain, string _VitualPath);
    }
}
