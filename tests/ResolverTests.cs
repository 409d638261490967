using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using Xunit;

public class ResolverTests
{
    [Fact]
    public void LoadsMissingAssemblyFromTheBaseFolder()
    {
        // The trailing separator matters: the expected Location is dir plus the file name.
        string dir = Path.Combine(Path.GetTempPath(), "resolve-" + Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(dir);
        var name = new AssemblyName("ResolverProbe");
        var ab = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, dir);
        ab.DefineDynamicModule("ResolverProbe", "ResolverProbe.dll").DefineType("Probe", TypeAttributes.Public).CreateType();
        ab.Save("ResolverProbe.dll");

        TCDNResolve.Resolver.SetResolver(dir);
        Assembly loaded = Assembly.Load("ResolverProbe, Version=0.0.0.0");
        Assert.Equal(dir + "ResolverProbe.dll", loaded.Location);
        // A name with no file in the folder still fails to load.
        Assert.Throws<FileNotFoundException>(() => Assembly.Load("NoSuchProbe"));
    }
}
