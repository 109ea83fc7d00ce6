/*
 * Provides static helpers that close streams and sockets without raising errors, read text byte by
 * byte from a stream, print framed console boxes and turn a throwable's stack trace into a string.
 * The framing methods share the prefix, margin and border-character fields, so printFramed,
 * printFramedLine and printLine(int) must agree on widths for the right border to line up.
 */
using System;

using java.io;

using java.net;

using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsyodt
{
	public class CATTools
	{

   private static String prefix = "> ";
	 private static int intMargin = 4, leftMargin = 20;

	 private static char vertCar = '\u00A6', lineCar = '-', crossCar = '*';

	 /// <summary>
	 /// Null is ignored and an IOException from close is swallowed; the output and socket overloads
	 /// follow the same rule.
	 /// </summary>
	 public static void  closeSafe(InputStream iObj)
	 {
		  if(iObj == null)
				return ;
		  try
		  {
				iObj.close();
		  }
		  catch(java.io.IOException e)
		  {
				return ;
		  }
	 }

	 public static void  closeSafe(OutputStream iObj)
	 {
		  if(iObj == null)
				return ;
		  try
		  {
				iObj.close();
		  }
		  catch(java.io.IOException e)
		  {
				return ;
		  }
	 }

	 public static void  closeSafe(Socket iObj)
	 {
		  if(iObj == null)
				return ;
		  try
		  {
				iObj.close();
		  }
		  catch(java.io.IOException e)
		  {
				return ;
		  }
	 }

	 [JavaThrownExceptions("1;java/io/IOException;")]
	 public static System.String readLine(InputStream iInput)
	 {
		  // Returns null only when the stream is already at its end; otherwise reads up to but not
		  // including a newline, so a trailing carriage return stays in the text.
		  int c = iInput.read();
		  if(c == -1)
				return null;
		  java.lang.StringBuffer lBuf = new java.lang.StringBuffer();
		  while(c != -1 && c != '\n')
		  {
				lBuf.append((char) c);
				c = iInput.read();
		  }
		  return lBuf.ToString();
	 }

	 [JavaThrownExceptions("1;java/io/IOException;")]
	 public static System.String readAll(InputStream iInput)
	 {
		  // Each byte value 0-255 becomes the char with that code, with no charset decoding.
		  java.lang.StringBuffer lBuf = new java.lang.StringBuffer();
		  int c = 0;
		  while((c = iInput.read()) != -1)
				lBuf.append((char) c);
		  return lBuf.ToString();
	 }

	 public static void  printLine(String iMessage)
	 {
		  java.lang.System.@out.println(iMessage);
	 }



	 public static void  printFramed(String iMessage, bool withTop, bool withRight)
	 {
		  java.util.StringTokenizer st = new java.util.StringTokenizer(""+(iMessage ?? "null"), "\n");
		  int len = 0;
		  while(st.hasMoreTokens())
		  {
				int len2 = st.nextToken().Length;
				if(len2 > len)
					 len = len2;
		  }
		  if(withTop)
				printLine(len);

		  st = new java.util.StringTokenizer(""+(iMessage ?? "null"), "\n\r");
		  while(st.hasMoreTokens())
				printFramedLine(st.nextToken(), len, withRight);

		  printLine(len);
	 }

	 private static void  printFramedLine(String iLine, int len, bool withRight)
	 {
		  java.lang.System.@out.print(prefix);
		  java.lang.System.@out.print(vertCar);
		  printRepeat(' ', intMargin);
		  if(withRight)
		  {
				java.lang.System.@out.print(iLine);
				// Pads so every row is len plus 8 wide between borders: for len 10 and a
				// 6-character line, 4 + 6 + 8 spaces gives 18, matching the 18 dashes from
				// printLine.
				printRepeat(' ', len - iLine.Length + intMargin);
				java.lang.System.@out.println(vertCar);
		  }
		  else
				java.lang.System.@out.println(iLine);
	 }

	 private static void  printRepeat(char c, int nb)
	 {
		  for(int i = 0; i < nb; i++)
				java.lang.System.@out.print(c);
	 }

	 private static void  printLine(int len)
	 {

		  java.lang.System.@out.print(prefix);
		  java.lang.System.@out.print(crossCar);
		  printRepeat(lineCar, len + 2 * intMargin);
		  java.lang.System.@out.println(crossCar);
	 }

	 public static System.String getStack(java.lang.Throwable iThrow)
	 {
		  java.io.StringWriter sw = new java.io.StringWriter();
		  iThrow.printStackTrace(new java.io.PrintWriter(sw));
		  return sw.ToString();
	 }
}
}
