/*
 * Stand-in for ABP's Volo.Abp.Data (not served here): names a context's connection string.
 */
using System;

namespace Volo.Abp.Data;

public class ConnectionStringNameAttribute(string name) : Attribute
{
    public string Name { get; } = name;
}
