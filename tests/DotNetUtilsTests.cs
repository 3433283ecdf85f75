/*
 * Calls DotNetUtils with wide-character strings to run plug-in methods found by name in an
 * assembly file, apply XSLT, convert HTML to PDF and check whether assemblies load. The plug-in is
 * this test assembly itself, whose Plugin and PluginClass count their runs in Plugin.Runs. The
 * resolver test builds an assembly only a library folder holds, then loads it inside a second
 * AppDomain through ResolverHost, before and after the library installs its resolver.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using Xunit;

// Plug-in calls, XSLT and HTML to PDF through DotNetUtils, and the assembly resolver.
public unsafe class DotNetUtilsTests
{
	static readonly string PluginFile = typeof(Plugin).Assembly.Location;

	static bool Invoke(string file, string function)
	{
		// The strings are pinned so DotNetUtils gets stable char pointers for the duration of the
		// call.
		fixed (char* f = file, name = function) return DotNetUtils.InvokeMethod(f, name);
	}

	static bool Has(string file, string className, string function)
	{
		// A null class name picks the overload that looks for the method without a class.
		fixed (char* f = file, c = className, name = function) return className == null ? DotNetUtils.HasMethod(f, name) : DotNetUtils.HasMethod(f, c, name);
	}

	[Fact]
	public void PluginMethodsAreFoundAndRun()
	{
		// Runs is static and shared, so the test counts from its current value rather than from
		// zero.
		int runs = Plugin.Runs;
		Assert.True(Invoke(PluginFile, "PluginEntry"));
		Assert.Equal(runs + 1, Plugin.Runs);
		Assert.False(Invoke(PluginFile, "NoSuchEntry"));
		Assert.False(Invoke(PluginFile + ".missing", "PluginEntry"));
		// PluginClass.Run adds 10, so together with the one PluginEntry call the count rises by
		// 11.
		fixed (char* f = PluginFile, c = typeof(PluginClass).FullName, name = "Run") Assert.True(DotNetUtils.InvokeMethod(f, c, name));
		Assert.Equal(runs + 11, Plugin.Runs);

		Assert.True(Has(PluginFile, null, "PluginEntry"));
		// Run exists only inside PluginClass, so a search without a class does not find it, while
		// PluginEntry is not found inside PluginClass.
		Assert.False(Has(PluginFile, null, "Run"));
		Assert.True(Has(PluginFile, typeof(PluginClass).FullName, "Run"));
		Assert.False(Has(PluginFile, typeof(PluginClass).FullName, "PluginEntry"));
		fixed (char* f = PluginFile, missing = "/no/such/file.dll")
		{
			Assert.True(DotNetUtils.CanLoadAssembly(f));
			Assert.False(DotNetUtils.CanLoadAssembly(missing));
		}
	}

	[Fact]
	public void TransformXmlWritesTheResultAndRefusesABrokenStylesheet()
	{
		string xsl = Native.TempFile(".xsl"), broken = Native.TempFile(".xsl"), xml = Native.TempFile(".xml"), output = Native.TempFile(".xml");
		File.WriteAllText(xsl, "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'><xsl:template match='/items'><list><xsl:for-each select='item'><li><xsl:value-of select='.'/></li></xsl:for-each></list></xsl:template></xsl:stylesheet>");
		File.WriteAllText(broken, "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'><xsl:template>");
		File.WriteAllText(xml, "<items><item>a</item><item>b</item></items>");
		fixed (char* s = xsl, b = broken, x = xml, o = output)
		{
			Assert.True(DotNetUtils.TransformXml(s, x, o));
			Assert.EndsWith("<list><li>a</li><li>b</li></list>", File.ReadAllText(output));
			// The broken stylesheet is cut off after an unclosed template, and TransformXml
			// answers false instead of raising.
			Assert.False(DotNetUtils.TransformXml(b, x, o));
		}
	}

	[Fact]
	public void ConverterWritesAPdfHoldingThePagesText()
	{
		string html = Native.TempFile(".html"), pdf = Native.TempFile(".pdf");
		File.WriteAllText(html, "<html><head><style>h1 { color: red }</style></head><body><h1>Quarterly report</h1><p>Revenue &amp; costs</p></body></html>");
		var utils = Native.New<DotNetUtils.BelretecHtmlToPdfUtils>(sizeof(DotNetUtils.BelretecHtmlToPdfUtils));
		// Before ConstructHtmlToPdfUtils the converter reports that it cannot start.
		Assert.False(DotNetUtils.InitConverter(utils));
		DotNetUtils.ConstructHtmlToPdfUtils(utils);
		Assert.True(DotNetUtils.InitConverter(utils));
		// The HTML file is passed as a file URI.
		fixed (char* from = new Uri(html).AbsoluteUri, to = pdf) DotNetUtils.ConvertUrlToPdf(utils, from, to);
		// The converter handle is released only after the conversion has finished.
		DotNetUtils.FreeConverterHandle(utils->m_hHtmlToPdf);

		// ISO-8859-1 maps each byte to one character, so the PDF bytes can be searched as text.
		string text = Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(pdf));
		Assert.StartsWith("%PDF-", text);
		Assert.Contains("(Unlicensed", text);
		Assert.Contains("Quarterly report Revenue & costs", text);
		// The style rule applies to the page but its text does not appear in the PDF.
		Assert.DoesNotContain("color", text);
	}

	[Fact]
	public void ResolverLoadsAssembliesBesideTheLibraryForAHostElsewhere()
	{
		// The library in a folder of its own, with an assembly that sits nowhere else.
		string library = Directory.CreateDirectory(Native.TempFile("")).FullName;
		File.Copy(typeof(Module1).Assembly.Location, Path.Combine(library, "Security.dll"));
		var name = new AssemblyName("LibraryOnly");
		// The dynamic assembly is saved into the library folder and nowhere else.
		System.Reflection.Emit.AssemblyBuilder builder = AppDomain.CurrentDomain.DefineDynamicAssembly(name, System.Reflection.Emit.AssemblyBuilderAccess.Save, library);
		builder.DefineDynamicModule("LibraryOnly.dll");
		builder.Save("LibraryOnly.dll");

		// The host domain's base is the temporary folder, so plain probing does not look in the
		// library folder.
		AppDomain domain = AppDomain.CreateDomain("host", null, new AppDomainSetup { ApplicationBase = Path.GetTempPath() });
		try
		{
			// ResolverHost derives from MarshalByRefObject, so the proxy's calls run inside the
			// host domain.
			var host = (ResolverHost)domain.CreateInstanceFromAndUnwrap(PluginFile, typeof(ResolverHost).FullName);
			Assert.False(host.Load("LibraryOnly"));
			host.AddResolver(Path.Combine(library, "Security.dll"));
			Assert.True(host.Load("LibraryOnly"));
			Assert.False(host.Load("NowhereAtAll"));
		}
		finally
		{
			AppDomain.Unload(domain);
		}
	}
}

public class ResolverHost : MarshalByRefObject
{
	public bool Load(string name)
	{
		try
		{
			return Assembly.Load(name) != null;
		}
		catch (FileNotFoundException)
		{
			return false;
		}
	}

	// The library loaded from its own file, as the native host loads it, installs its resolver.
	public void AddResolver(string library) => Assembly.LoadFile(library).GetType("c.LocalAssemblyReslover", true).GetMethod("AddResolver").Invoke(null, null);
}

public static class Plugin
{
	public static int Runs;

	public static void PluginEntry() => Runs++;
}

public class PluginClass
{
	public void Run() => Plugin.Runs += 10;
}
