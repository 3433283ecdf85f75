/*
 * Exposes .NET services to native callers through raw UTF-16 string pointers and a native struct:
 * reflection helpers that load an assembly by path and find or run parameterless public methods,
 * an XSLT file transform, and a wrapper around a PdfConverter. The reflection and XSLT helpers
 * catch every exception and report it as false, but ConvertUrlToPdf does not catch. The converter
 * is reached through a GC handle stored in native memory. ConstructHtmlToPdfUtils must run first,
 * then InitConverter and ConvertUrlToPdf, and FreeConverterHandle ends the handle's use.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using ExpertPdf.HtmlToPdf;

/// <summary>
/// Static helpers only; it holds no state, and the converter lives in the native struct declared
/// inside it.
/// </summary>
internal class DotNetUtils
{
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool InvokeMethod(char* assemblyFullName, char* funcName)
    {
        // new string(char*) reads up to the first null char; a null pointer yields an empty
        // string, which LoadFrom rejects, so the result is false.
        string assemblyPath = new string(assemblyFullName);
        string methodName = new string(funcName);
        bool result = false;
        try
        {
            // Only public types are searched, and a failed load lands in the catch and returns
            // false.
            Type[] exportedTypes = Assembly.LoadFrom(assemblyPath).GetExportedTypes();
            for (int i = 0; i < exportedTypes.Length; i++)
            {
                // Type.FilterName matches the exact name, or a prefix when the name ends in '*',
                // so a pattern such as "Run*" calls every public static method starting with
                // "Run".
                MemberInfo[] methods = exportedTypes[i].FindMembers(MemberTypes.Method, BindingFlags.Static | BindingFlags.Public, Type.FilterName, methodName);
                for (int j = 0; j < methods.Length; j++)
                {
                    ((MethodInfo)methods[j]).Invoke(null, null);
                    // True once at least one method has been invoked, so no match at all also
                    // gives false.
                    result = true;
                }
            }
        }
        catch (Exception)
        {
            result = false;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasMethod(char* assemblyFullName, char* funcName)
    {
        string assemblyPath = new string(assemblyFullName);
        string methodName = new string(funcName);
        bool result = false;
        try
        {
            Type[] exportedTypes = Assembly.LoadFrom(assemblyPath).GetExportedTypes();
            for (int i = 0; i < exportedTypes.Length; i++)
            {
                // Same search as InvokeMethod, but it runs nothing and stops at the first type
                // with a match.
                if (exportedTypes[i].FindMembers(MemberTypes.Method, BindingFlags.Static | BindingFlags.Public, Type.FilterName, methodName).Length > 0)
                {
                    result = true;
                    break;
                }
            }
        }
        catch (Exception)
        {
            result = false;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool InvokeMethod(char* assemblyFullName, char* className, char* funcName)
    {
        string assemblyPath = new string(assemblyFullName);
        string typeName = new string(className);
        string methodName = new string(funcName);
        bool result = false;
        try
        {
            // The type lookup ignores case and throws when the type is missing, which the catch
            // turns into false.
            Type type = Assembly.LoadFrom(assemblyPath).GetType(typeName, true, true);
            MemberInfo[] methods = type.FindMembers(MemberTypes.Method, BindingFlags.Instance | BindingFlags.Public, Type.FilterName, methodName);
            // The instance needs a public parameterless constructor and is created even when no
            // method matches.
            object instance = Activator.CreateInstance(type);
            foreach (MemberInfo method in methods)
            {
                ((MethodInfo)method).Invoke(instance, null);
                result = true;
            }
        }
        catch (Exception)
        {
            result = false;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasMethod(char* assemblyFullName, char* className, char* funcName)
    {
        string assemblyPath = new string(assemblyFullName);
        string typeName = new string(className);
        string methodName = new string(funcName);
        bool result;
        try
        {
            // This GetType is case-sensitive and returns null for a missing type, so the
            // FindMembers call throws and the catch gives false.
            result = Assembly.LoadFrom(assemblyPath).GetType(typeName).FindMembers(MemberTypes.Method, BindingFlags.Instance | BindingFlags.Public, Type.FilterName, methodName).Length > 0;
        }
        catch (Exception)
        {
            result = false;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CanLoadAssembly(char* assemblyFullName)
    {
        string name = new string(assemblyFullName);
        bool result = false;
        try
        {
            // Loading only; the assembly stays loaded in the current domain after this check.
            Assembly.LoadFrom(name);
            result = true;
        }
        catch (Exception)
        {
            result = false;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TransformXml(char* sXsl, char* sXml, char* sOutput)
    {
        // PtrToStringUni reads a null-terminated UTF-16 string, as new string(char*) does in the
        // other helpers.
        string stylesheetUri = Marshal.PtrToStringUni((IntPtr)sXsl);
        string uri = Marshal.PtrToStringUni((IntPtr)sXml);
        string outputFileName = Marshal.PtrToStringUni((IntPtr)sOutput);
        bool result = false;
        try
        {
            XslCompiledTransform xslCompiledTransform = new XslCompiledTransform();
            // XsltSettings(false, true) turns off the document() function and allows embedded
            // script blocks, and the XmlUrlResolver resolves the stylesheet's imports and
            // includes.
            xslCompiledTransform.Load(stylesheetUri, new XsltSettings(false, true), new XmlUrlResolver());
            // The writer is opened before the source is read, so the output file is created even
            // when reading fails and false is returned.
            using (XmlWriter xmlWriter = XmlWriter.Create(outputFileName))
            {
                XPathNavigator navigator;
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.DtdProcessing = DtdProcessing.Parse;
                // The DTD is parsed, but with no resolver external entities and DTD files are not
                // fetched.
                readerSettings.XmlResolver = null;
                using (XmlReader xmlReader = XmlReader.Create(uri, readerSettings))
                {
                    // XPathDocument loads the whole source into memory, so the navigator stays
                    // usable after the reader is disposed.
                    navigator = new XPathDocument(xmlReader).CreateNavigator();
                }
                xslCompiledTransform.Transform(navigator, xmlWriter);
            }
            result = true;
        }
        catch (Exception)
        {
            result = false;
        }
        return result;
    }

    [NativeCppClass]
    [StructLayout(LayoutKind.Explicit, Size = 8)]
    internal unsafe struct BelretecHtmlToPdfUtils
    {
        /// <summary>
        /// The handle pointer is read at byte offset 4 of the 8-byte native layout.
        /// </summary>
        [FieldOffset(4)]
        internal int* m_hHtmlToPdf;
    }

    // The native constructor: a PdfConverter behind a GC handle, kept in a new native int that
    // m_hHtmlToPdf points at. FreeConverterHandle is its counterpart.
    internal static unsafe BelretecHtmlToPdfUtils* ConstructHtmlToPdfUtils(BelretecHtmlToPdfUtils* utils)
    {
        // Module1.@new is given a size of 4 bytes, and the GC handle's IntPtr is stored there cast
        // to int.
        int* handle = (int*)Module1.@new(4u);
        *handle = (int)GCHandle.ToIntPtr(GCHandle.Alloc(new PdfConverter()));
        utils->m_hHtmlToPdf = handle;
        return utils;
    }

    internal static unsafe BelretecHtmlToPdfUtils* Assign(BelretecHtmlToPdfUtils* utils, BelretecHtmlToPdfUtils* other)
    {
        // Only the pointer is copied, so both structs share one GC handle, and freeing it through
        // either one breaks the other.
        utils->m_hHtmlToPdf = other->m_hHtmlToPdf;
        return utils;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool InitConverter(BelretecHtmlToPdfUtils* utils)
    {
        int* handle = utils->m_hHtmlToPdf;
        if (handle == null)
        {
            // With no handle there is nothing to configure.
            return false;
        }
        // GetConverter throws if the stored handle was already freed to 0, because the pointer
        // check above does not look at the stored value.
        PdfConverter converter = GetConverter(handle);
        converter.LicenseKey = "YOUR_EXPERTPDF_LICENSE_KEY";
        // Layout: selectable text on portrait A4 with zero margins, content fitted to the page
        // width and the page auto-sized, and fonts not embedded.
        converter.PdfDocumentOptions.GenerateSelectablePdf = true;
        converter.PdfDocumentOptions.PdfPageSize = PdfPageSize.A4;
        converter.PdfDocumentOptions.PdfPageOrientation = PDFPageOrientation.Portrait;
        converter.PdfDocumentOptions.PdfCompressionLevel = PdfCompressionLevel.Normal;
        converter.PdfStandardSubset = PdfStandardSubset.Full;
        converter.PdfDocumentOptions.ShowHeader = false;
        converter.PdfDocumentOptions.ShowFooter = false;
        converter.PdfDocumentOptions.LeftMargin = 0;
        converter.PdfDocumentOptions.RightMargin = 0;
        converter.PdfDocumentOptions.TopMargin = 0;
        converter.PdfDocumentOptions.BottomMargin = 0;
        converter.PdfDocumentOptions.EmbedFonts = false;
        converter.PdfDocumentOptions.JpegCompressionEnabled = true;
        converter.PdfDocumentOptions.FitWidth = true;
        converter.PdfDocumentOptions.AutoSizePdfPage = true;
        converter.PdfDocumentOptions.LiveUrlsEnabled = true;
        converter.AvoidTextBreak = true;
        converter.AvoidImageBreak = false;
        // Scripts and ActiveX are turned off for both PDF and image rendering.
        converter.ScriptsEnabled = false;
        converter.ScriptsEnabledInImage = false;
        converter.ActiveXEnabled = false;
        converter.ActiveXEnabledInImage = false;
        // These header and footer settings are filled in although ShowHeader and ShowFooter are
        // set false above.
        converter.PdfHeaderOptions.ShowOnFirstPage = true;
        converter.PdfHeaderOptions.ShowOnOddPages = true;
        converter.PdfHeaderOptions.ShowOnEvenPages = true;
        converter.PdfHeaderOptions.HeaderBackColor = Color.FromKnownColor(KnownColor.White);
        converter.PdfHeaderOptions.HeaderHeight = 50f;
        converter.PdfHeaderOptions.HeaderText = "Title";
        converter.PdfHeaderOptions.HeaderTextAlign = HorizontalTextAlign.Center;
        converter.PdfHeaderOptions.HeaderTextColor = Color.FromKnownColor(KnownColor.Black);
        converter.PdfHeaderOptions.HeaderTextFontSize = 18f;
        converter.PdfHeaderOptions.HeaderTextFontName = "Times New Roman";
        converter.PdfHeaderOptions.HeaderTextFontStyle = FontStyle.Bold | FontStyle.Italic | FontStyle.Underline;
        converter.PdfHeaderOptions.HeaderTextYLocation = 5f;
        converter.PdfHeaderOptions.HeaderSubtitleText = "Subtitle";
        converter.PdfHeaderOptions.HeaderSubtitleTextColor = Color.FromKnownColor(KnownColor.Black);
        converter.PdfHeaderOptions.HeaderSubtitleTextFontSize = 12f;
        converter.PdfHeaderOptions.HeaderTitleSubtitleYSpacing = 25f;
        converter.PdfHeaderOptions.HeaderImageLocation = new PointF(0f, 0f);
        converter.PdfHeaderOptions.DrawHeaderLine = true;
        converter.PdfFooterOptions.FooterText = "Footer";
        converter.PdfFooterOptions.FooterBackColor = Color.FromKnownColor(KnownColor.White);
        converter.PdfFooterOptions.FooterHeight = 40f;
        converter.PdfFooterOptions.FooterTextColor = Color.FromKnownColor(KnownColor.Black);
        converter.PdfFooterOptions.FooterTextFontName = "Times New Roman";
        converter.PdfFooterOptions.FooterTextFontSize = 8f;
        converter.PdfFooterOptions.FooterTextWidth = -1f;
        converter.PdfFooterOptions.FooterTextYLocation = 8f;
        converter.PdfFooterOptions.DrawFooterLine = true;
        converter.PdfFooterOptions.PageNumberText = "Page";
        converter.PdfFooterOptions.PageNumberTextColor = Color.FromKnownColor(KnownColor.Black);
        converter.PdfFooterOptions.PageNumberTextFontName = "Times New Roman";
        converter.PdfFooterOptions.PageNumberTextFontSize = 10f;
        converter.PdfFooterOptions.PageNumberYLocation = 15f;
        converter.PdfFooterOptions.ShowPageNumber = true;
        converter.PdfFooterOptions.ShowOnFirstPage = true;
        converter.PdfFooterOptions.ShowOnEvenPages = true;
        converter.PdfFooterOptions.ShowOnOddPages = true;
        // Returns true whenever a handle was present; the settings themselves are not checked.
        return true;
    }

    internal unsafe static void ConvertUrlToPdf(BelretecHtmlToPdfUtils* utils, char* fileFrom, char* fileTo)
    {
        // A null handle makes the call do nothing, and nothing reports that to the caller.
        int* handle = utils->m_hHtmlToPdf;
        if (handle != null)
        {
            string url = new string(fileFrom);
            string pdfFile = new string(fileTo);
            // fileFrom is passed as a URL; failures in SavePdfFromUrlToFile propagate to the
            // caller.
            GetConverter(handle).SavePdfFromUrlToFile(url, pdfFile);
        }
    }

    [SecuritySafeCritical]
    internal unsafe static PdfConverter GetConverter(int* handle)
    {
        // The int is widened back to IntPtr and Target is cast to PdfConverter, so the handle must
        // come from ConstructHtmlToPdfUtils.
        return (PdfConverter)GCHandle.FromIntPtr(new IntPtr(*handle)).Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeConverterHandle(int* handle)
    {
        // Only the GC handle is released, which lets the converter be collected; the 4-byte block
        // stays allocated.
        GCHandle.FromIntPtr(new IntPtr(*handle)).Free();
        *handle = 0;
    }
}
