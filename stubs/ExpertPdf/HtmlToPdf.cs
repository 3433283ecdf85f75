// Plain stand-in for the ExpertPdf HTML-to-PDF renderer, which no registry serves here: the members
// DotNetUtils sets, and SavePdfFromUrlToFile, which writes a one-page PDF holding the text of the
// page at the URL (a file path or a file: URL). It renders no layout, images or styles. No licence
// key is valid here, so each page says that the copy is unlicensed.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace ExpertPdf.HtmlToPdf
{
	/// <summary>
	/// Imitates the ExpertPdf converter's option classes, so that code setting them compiles and
	/// runs. It also provides one conversion call, which writes out the page's text rather than
	/// rendering the page.
	/// </summary>
	public enum PdfPageSize { A4 }

	public enum PDFPageOrientation { Portrait }

	public enum PdfCompressionLevel { Normal }

	public enum PdfStandardSubset { Full }

	public enum HorizontalTextAlign { Center }

	public class PdfDocumentOptions
	{
		public bool GenerateSelectablePdf { get; set; }
		public PdfPageSize PdfPageSize { get; set; }
		public PDFPageOrientation PdfPageOrientation { get; set; }
		public PdfCompressionLevel PdfCompressionLevel { get; set; }
		public bool ShowHeader { get; set; }
		public bool ShowFooter { get; set; }
		public int LeftMargin { get; set; }
		public int RightMargin { get; set; }
		public int TopMargin { get; set; }
		public int BottomMargin { get; set; }
		public bool EmbedFonts { get; set; }
		public bool JpegCompressionEnabled { get; set; }
		public bool FitWidth { get; set; }
		public bool AutoSizePdfPage { get; set; }
		public bool LiveUrlsEnabled { get; set; }
	}

	public class PdfHeaderOptions
	{
		public bool ShowOnFirstPage { get; set; }
		public bool ShowOnOddPages { get; set; }
		public bool ShowOnEvenPages { get; set; }
		public Color HeaderBackColor { get; set; }
		public float HeaderHeight { get; set; }
		public string HeaderText { get; set; }
		public HorizontalTextAlign HeaderTextAlign { get; set; }
		public Color HeaderTextColor { get; set; }
		public float HeaderTextFontSize { get; set; }
		public string HeaderTextFontName { get; set; }
		public FontStyle HeaderTextFontStyle { get; set; }
		public float HeaderTextYLocation { get; set; }
		public string HeaderSubtitleText { get; set; }
		public Color HeaderSubtitleTextColor { get; set; }
		public float HeaderSubtitleTextFontSize { get; set; }
		public float HeaderTitleSubtitleYSpacing { get; set; }
		public PointF HeaderImageLocation { get; set; }
		public bool DrawHeaderLine { get; set; }
	}

	public class PdfFooterOptions
	{
		public string FooterText { get; set; }
		public Color FooterBackColor { get; set; }
		public float FooterHeight { get; set; }
		public Color FooterTextColor { get; set; }
		public string FooterTextFontName { get; set; }
		public float FooterTextFontSize { get; set; }
		public float FooterTextWidth { get; set; }
		public float FooterTextYLocation { get; set; }
		public bool DrawFooterLine { get; set; }
		public string PageNumberText { get; set; }
		public Color PageNumberTextColor { get; set; }
		public string PageNumberTextFontName { get; set; }
		public float PageNumberTextFontSize { get; set; }
		public float PageNumberYLocation { get; set; }
		public bool ShowPageNumber { get; set; }
		public bool ShowOnFirstPage { get; set; }
		public bool ShowOnEvenPages { get; set; }
		public bool ShowOnOddPages { get; set; }
	}

	public class PdfConverter
	{
		public string LicenseKey { get; set; }
		public PdfDocumentOptions PdfDocumentOptions { get; } = new PdfDocumentOptions();
		public PdfHeaderOptions PdfHeaderOptions { get; } = new PdfHeaderOptions();
		public PdfFooterOptions PdfFooterOptions { get; } = new PdfFooterOptions();
		public PdfStandardSubset PdfStandardSubset { get; set; }
		public bool AvoidTextBreak { get; set; }
		public bool AvoidImageBreak { get; set; }
		public bool ScriptsEnabled { get; set; }
		public bool ScriptsEnabledInImage { get; set; }
		public bool ActiveXEnabled { get; set; }
		public bool ActiveXEnabledInImage { get; set; }

		/// <summary>
		/// Only url and pdfFile are read: the document, header and footer options set on this
		/// converter change nothing here, unlike ExpertPdf, which applies them. A web URL is not a
		/// file URL, so it reaches File.ReadAllText as a path and throws, whereas ExpertPdf fetches
		/// the page.
		/// </summary>
		public void SavePdfFromUrlToFile(string url, string pdfFile)
		{
			string path = Uri.TryCreate(url, UriKind.Absolute, out Uri uri) && uri.IsFile ? uri.LocalPath : url;
			string html = Regex.Replace(File.ReadAllText(path), @"<(script|style)\b.*?</\1\s*>|<!--.*?-->", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			string text = WebUtility.HtmlDecode(Regex.Replace(html, @"<[^>]*>", " "));
			var lines = new List<string> { "Unlicensed copy: no valid licence key was given." };
			foreach (string word in Regex.Split(text.Trim(), @"\s+"))
			{
				if (lines.Count == 1 || lines[lines.Count - 1].Length + word.Length > 90) lines.Add(word);
				else lines[lines.Count - 1] += " " + word;
			}
			var content = new StringBuilder("BT /F1 11 Tf 14 TL 40 800 Td");
			foreach (string line in lines) content.Append(" (").Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*");
			content.Append(" ET");
			WritePdf(pdfFile, content.ToString());
		}

		// One A4 page of Helvetica text: catalog, page tree, page, font and content stream.
		static void WritePdf(string pdfFile, string content)
		{
			Encoding latin1 = Encoding.GetEncoding("ISO-8859-1");
			string[] objects =
			{
				"<< /Type /Catalog /Pages 2 0 R >>",
				"<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
				"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
				"<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
				"<< /Length " + latin1.GetByteCount(content) + " >>\nstream\n" + content + "\nendstream",
			};
			var pdf = new StringBuilder("%PDF-1.4\n");
			var offsets = new List<int>();
			for (int i = 0; i < objects.Length; i++)
			{
				offsets.Add(latin1.GetByteCount(pdf.ToString()));
				pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
			}
			int xref = latin1.GetByteCount(pdf.ToString());
			pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
			foreach (int offset in offsets) pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
			pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
			File.WriteAllBytes(pdfFile, latin1.GetBytes(pdf.ToString()));
		}
	}
}
