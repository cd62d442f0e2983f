/*
 * Exception type that carries only a message string.
 */
using System;

namespace Rallelix.Framework.Library
{
  //Microsoft Firewall
  public class FirewallUtilsException : Exception
  {
    public FirewallUtilsException(string message) : base(message)
    {
    }
  }
}
