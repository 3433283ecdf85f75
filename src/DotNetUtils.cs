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

internal class DotNetUtils
{
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool InvokeMethod(char* assemblyFullName, char* funcName)
    {
        MemberInfo[] array = null;
        MemberInfo memberInfo = null;
        MethodInfo methodInfo = null;
        string text = new string(assemblyFullName);
        string text2 = new string(funcName);
        bool result = false;
        try
        {
            Type[] exportedTypes = Assembly.LoadFrom(text).GetExportedTypes();
            for (int num = 0; num < exportedTypes.Length; num++)
            {
                array = exportedTypes[num].FindMembers(MemberTypes.Method, BindingFlags.Static | BindingFlags.Public, Type.FilterName, text2);
                for (int num2 = 0; num2 < array.Length; num2++)
                {
                    memberInfo = array[num2];
                    methodInfo = (memberInfo as MethodInfo);
                    methodInfo.Invoke(null, null);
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
        MemberInfo[] array = null;
        string text = new string(assemblyFullName);
        string text2 = new string(funcName);
        bool result = false;
        try
        {
            Type[] exportedTypes = Assembly.LoadFrom(text).GetExportedTypes();
            for (int num = 0; num < exportedTypes.Length; num++)
            {
                array = exportedTypes[num].FindMembers(MemberTypes.Method, BindingFlags.Static | BindingFlags.Public, Type.FilterName, text2);
                if (array.Length > 0)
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
        MemberInfo[] array = null;
        MemberInfo[] array2 = null;
        MemberInfo memberInfo = null;
        MethodInfo methodInfo = null;
        object obj = null;
        string text = new string(assemblyFullName);
        string text2 = new string(className);
        string text3 = new string(funcName);
        bool result = false;
        try
        {
            Type type = Assembly.LoadFrom(text).GetType(text2, true, true);
            array = type.FindMembers(MemberTypes.Method, BindingFlags.Instance | BindingFlags.Public, Type.FilterName, text3);
            obj = Activator.CreateInstance(type);
            array2 = array;
            foreach (MemberInfo memberInfo2 in array2)
            {
                memberInfo = memberInfo2;
                methodInfo = (memberInfo as MethodInfo);
                methodInfo.Invoke(obj, null);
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
        MemberInfo[] array = null;
        string text = new string(assemblyFullName);
        string text2 = new string(className);
        string text3 = new string(funcName);
        bool result;
        try
        {
            array = (Assembly.LoadFrom(text).GetType(text2).FindMembers(MemberTypes.Method, BindingFlags.Instance | BindingFlags.Public, Type.FilterName, text3));
            result = (array.Length > 0);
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
        XslCompiledTransform xslCompiledTransform = null;
        XPathNavigator navigator = null;
        XmlWriter xmlWriter = null;
        XsltSettings settings = null;
        XmlReaderSettings readerSettings = null;
        string stylesheetUri = Marshal.PtrToStringUni((IntPtr)((void*)sXsl));
        string uri = Marshal.PtrToStringUni((IntPtr)((void*)sXml));
        string outputFileName = Marshal.PtrToStringUni((IntPtr)((void*)sOutput));
        bool result = false;
        try
        {
            xslCompiledTransform = new XslCompiledTransform();
            settings = new XsltSettings(false, true);
            xslCompiledTransform.Load(stylesheetUri, settings, new XmlUrlResolver());
            using (xmlWriter = XmlWriter.Create(outputFileName))
            {
                readerSettings = new XmlReaderSettings();
                readerSettings.DtdProcessing = DtdProcessing.Parse;
                readerSettings.XmlResolver = null;
                using (XmlReader xmlReader = XmlReader.Create(uri, readerSettings))
                {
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
        [FieldOffset(4)]
        internal int* m_hHtmlToPdf;
    }

    // The native constructor: a PdfConverter behind a GC handle, kept in a new native int that
    // m_hHtmlToPdf points at. FreeConverterHandle is its counterpart.
    internal static unsafe BelretecHtmlToPdfUtils* ConstructHtmlToPdfUtils(BelretecHtmlToPdfUtils* utils)
    {
        int* handle = (int*)Module1.@new(4u);
        *handle = (int)GCHandle.ToIntPtr(GCHandle.Alloc(new PdfConverter()));
        utils->m_hHtmlToPdf = handle;
        return utils;
    }

    internal static unsafe BelretecHtmlToPdfUtils* Assign(BelretecHtmlToPdfUtils* utils, BelretecHtmlToPdfUtils* other)
    {
        utils->m_hHtmlToPdf = other->m_hHtmlToPdf;
        return utils;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool InitConverter(BelretecHtmlToPdfUtils* utils)
    {
        int* handle = utils->m_hHtmlToPdf;
        if (handle == null)
        {
            return false;
        }
        PdfConverter converter = GetConverter(handle);
        converter.LicenseKey = "YOUR_EXPERTPDF_LICENSE_KEY";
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
        converter.ScriptsEnabled = false;
        converter.ScriptsEnabledInImage = false;
        converter.ActiveXEnabled = false;
        converter.ActiveXEnabledInImage = false;
        converter.PdfHeaderOptions.ShowOnFirstPage = true;
        converter.PdfHeaderOptions.ShowOnOddPages = true;
        converter.PdfHeaderOptions.ShowOnEvenPages = true;
        Color headerBackColor = Color.FromKnownColor(KnownColor.White);
        converter.PdfHeaderOptions.HeaderBackColor = headerBackColor;
        converter.PdfHeaderOptions.HeaderHeight = 50f;
        converter.PdfHeaderOptions.HeaderText = "Title";
        converter.PdfHeaderOptions.HeaderTextAlign = HorizontalTextAlign.Center;
        Color headerTextColor = Color.FromKnownColor(KnownColor.Black);
        converter.PdfHeaderOptions.HeaderTextColor = headerTextColor;
        converter.PdfHeaderOptions.HeaderTextFontSize = 18f;
        converter.PdfHeaderOptions.HeaderTextFontName = "Times New Roman";
        converter.PdfHeaderOptions.HeaderTextFontStyle = FontStyle.Bold | FontStyle.Italic | FontStyle.Underline;
        converter.PdfHeaderOptions.HeaderTextYLocation = 5f;
        converter.PdfHeaderOptions.HeaderSubtitleText = "Subtitle";
        Color headerSubtitleTextColor = Color.FromKnownColor(KnownColor.Black);
        converter.PdfHeaderOptions.HeaderSubtitleTextColor = headerSubtitleTextColor;
        converter.PdfHeaderOptions.HeaderSubtitleTextFontSize = 12f;
        converter.PdfHeaderOptions.HeaderTitleSubtitleYSpacing = 25f;
        PointF headerImageLocation = new PointF(0f, 0f);
        converter.PdfHeaderOptions.HeaderImageLocation = headerImageLocation;
        converter.PdfHeaderOptions.DrawHeaderLine = true;
        converter.PdfFooterOptions.FooterText = "Footer";
        Color footerBackColor = Color.FromKnownColor(KnownColor.White);
        converter.PdfFooterOptions.FooterBackColor = footerBackColor;
        converter.PdfFooterOptions.FooterHeight = 40f;
        Color footerTextColor = Color.FromKnownColor(KnownColor.Black);
        converter.PdfFooterOptions.FooterTextColor = footerTextColor;
        converter.PdfFooterOptions.FooterTextFontName = "Times New Roman";
        converter.PdfFooterOptions.FooterTextFontSize = 8f;
        converter.PdfFooterOptions.FooterTextWidth = -1f;
        converter.PdfFooterOptions.FooterTextYLocation = 8f;
        converter.PdfFooterOptions.DrawFooterLine = true;
        converter.PdfFooterOptions.PageNumberText = "Page";
        Color pageNumberTextColor = Color.FromKnownColor(KnownColor.Black);
        converter.PdfFooterOptions.PageNumberTextColor = pageNumberTextColor;
        converter.PdfFooterOptions.PageNumberTextFontName = "Times New Roman";
        converter.PdfFooterOptions.PageNumberTextFontSize = 10f;
        converter.PdfFooterOptions.PageNumberYLocation = 15f;
        converter.PdfFooterOptions.ShowPageNumber = true;
        converter.PdfFooterOptions.ShowOnFirstPage = true;
        converter.PdfFooterOptions.ShowOnEvenPages = true;
        converter.PdfFooterOptions.ShowOnOddPages = true;
        return true;
    }

    internal unsafe static void ConvertUrlToPdf(BelretecHtmlToPdfUtils* utils, char* fileFrom, char* fileTo)
    {
        int* handle = utils->m_hHtmlToPdf;
        if (handle != null)
        {
            string p = new string(fileFrom);
            string p2 = new string(fileTo);
            GetConverter(handle).SavePdfFromUrlToFile(p, p2);
        }
    }

    [SecuritySafeCritical]
    internal unsafe static PdfConverter GetConverter(int* handle)
    {
        IntPtr value = new IntPtr(*handle);
        GCHandle gchandle = GCHandle.FromIntPtr(value);
        return (PdfConverter)gchandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeConverterHandle(int* handle)
    {
        IntPtr value = new IntPtr(*handle);
        GCHandle gchandle = GCHandle.FromIntPtr(value);
        gchandle.Free();
        *handle = 0;
    }
}
