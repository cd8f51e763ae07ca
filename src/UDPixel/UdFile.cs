/*
 * Saves and restores flashing squares as XML in "udpixel.xml", resolved against the working
 * directory. read creates and shows one FlashScreenForm for each "fenetre" element and applies its
 * stored position, size, interval and colour flags. write builds the same structure from a list of
 * forms.
 */
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using UDPixel.MyControl;
namespace UDPixel
{
	/// <summary>
	/// Fichier de données
	/// </summary>
	public class UdFile
	{
		private ArrayList  flashScreenFormList;
		public UdFile()
		{
		}
		private string file="udpixel.xml";
		public bool fileExist()
		{
			return File.Exists(file);
		}
		public ArrayList read()
		{

			
			// A new list is made on each call. On a missing file or a bad value, a message is
			// shown and the forms created so far are returned, and they stay on screen.
			flashScreenFormList= new System.Collections.ArrayList();
			FileStream fs = null;
			try
			{
				fs = new FileStream(file,FileMode.Open,FileAccess.Read,FileShare.ReadWrite);
				XmlDocument doc = new XmlDocument();
				// With no resolver, external DTDs and entities are not fetched.
				doc.XmlResolver = null;
				doc.Load(fs);
				XmlNodeList list=doc.GetElementsByTagName("fenetre");

				foreach(XmlNode xn in list)
				{
					FlashScreenForm fr=new FlashScreenForm();
					flashScreenFormList.Add(fr);
					fr.Show();
					fr.Position=new Point (int.Parse(xn["x"].InnerText),int.Parse(xn["y"].InnerText));
					fr.SquareSize=int.Parse(xn["size"].InnerText);
					// A stored interval below 1 throws inside the timer and ends up at the
					// invalid-file message.
					fr.Interval=int.Parse(xn["interval"].InnerText);
					fr.Red=bool.Parse(xn["red"].InnerText);
					fr.Green=bool.Parse(xn["green"].InnerText);
					fr.Blue=bool.Parse(xn["blue"].InnerText);
					fr.Black=bool.Parse(xn["black"].InnerText);
					fr.White=bool.Parse(xn["white"].InnerText);
					
				}
			}catch 
			{
			    MessageBox.Show("Invalid saved file\n");
			}
			finally
			{
				if(fs != null) fs.Close();
			}
			
			return flashScreenFormList;
		}
			
		
		public void write(ArrayList squares)
		{
			XmlDocument xmldoc = new XmlDocument();
			XmlDeclaration xmldecl;
			XmlElement node, xmlX, xmlY, xmlSize, xmlInterval, xmlRed, xmlGreen, xmlBlue, xmlBlack, xmlWhite;
			xmldecl = xmldoc.CreateXmlDeclaration("1.0", "utf-8", null);
			node = xmldoc.CreateElement("udpixel");
			xmldoc.InsertBefore(xmldecl, xmldoc.DocumentElement);
			xmldoc.AppendChild(node);
			// Iterating backwards with PrependChild leaves the "fenetre" elements in list order.
			// Within each element the children end up reversed, with white first and x last, which
			// read tolerates because it looks them up by name.
			for(int i = squares.Count - 1; i >= 0 ; i --)
			{
					node = xmldoc.CreateElement("fenetre");
					xmldoc.DocumentElement.PrependChild(node);
					xmlX = xmldoc.CreateElement("x");
					xmlY = xmldoc.CreateElement("y");
					xmlSize = xmldoc.CreateElement("size");
					xmlInterval = xmldoc.CreateElement("interval");
					xmlRed = xmldoc.CreateElement("red");
					xmlGreen = xmldoc.CreateElement("green");
					xmlBlue = xmldoc.CreateElement("blue");
					xmlBlack = xmldoc.CreateElement("black");
					xmlWhite = xmldoc.CreateElement("white");
					xmlX.InnerText=((FlashScreenForm)squares[i]).X.ToString();
					xmlY.InnerText=((FlashScreenForm)squares[i]).Y.ToString();
					xmlSize.InnerText=((FlashScreenForm)squares[i]).SquareSize.ToString();
					xmlInterval.InnerText=((FlashScreenForm)squares[i]).Interval.ToString();
					xmlRed.InnerText=((FlashScreenForm)squares[i]).Red.ToString();
					xmlGreen.InnerText=((FlashScreenForm)squares[i]).Green.ToString();
					xmlBlue.InnerText=((FlashScreenForm)squares[i]).Blue.ToString();
					xmlBlack.InnerText=((FlashScreenForm)squares[i]).Black.ToString();
					xmlWhite.InnerText=((FlashScreenForm)squares[i]).White.ToString();
					node.PrependChild(xmlX);
					node.PrependChild(xmlY);
					node.PrependChild(xmlSize);
					node.PrependChild(xmlInterval);
					node.PrependChild(xmlRed);
					node.PrependChild(xmlGreen);
					node.PrependChild(xmlBlue);
					node.PrependChild(xmlBlack);
					node.PrependChild(xmlWhite);				
				
				
			}
			
			// Save overwrites any existing file.
			xmldoc.Save(file);
		}
		

	}
}
