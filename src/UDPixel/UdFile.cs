using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Win32;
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
		/// <summary>
		/// Relative path, resolved against the current working directory.
		/// </summary>
		private string file="udpixel.xml";
		public bool fileExist()
		{
			return File.Exists(file);
		}
		public ArrayList read()
		{

			
			flashScreenFormList= new System.Collections.ArrayList();
			FileStream fs = null;
			try
			{
				fs = new FileStream(file,FileMode.Open,FileAccess.Read,FileShare.ReadWrite);
				XmlDocument doc = new XmlDocument();
				// No resolver, so external DTDs and entities are not fetched while loading.
				doc.XmlResolver = null;
				doc.Load(fs);
				XmlNodeList list=doc.GetElementsByTagName("fenetre");

				foreach(XmlNode xn in list)
				{
					FlashScreenForm fr=new FlashScreenForm();
					flashScreenFormList.Add(fr);
					// Shown before positioning; with the default start position, a location set
					// before Show would be replaced.
					fr.Show();
					// A missing element or unparsable value jumps to the catch; squares already
					// created stay shown and are returned.
					fr.Position=new Point (int.Parse(xn["x"].InnerText),int.Parse(xn["y"].InnerText));
					fr.SquareSize=int.Parse(xn["size"].InnerText);
					fr.Interval=int.Parse(xn["interval"].InnerText);
					// Each colour setter reruns init, restarting the timer.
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
			
		
		public void write(ArrayList l)
		{
			XmlDocument xmldoc = new XmlDocument();
			XmlDeclaration xmldecl;
			XmlElement node, xmlelem1, xmlelem2, xmlelem3, xmlelem4, xmlelem5, xmlelem6, xmlelem7, xmlelem8, xmlelem9;
			xmldecl = xmldoc.CreateXmlDeclaration("1.0", "utf-8", null);
			node = xmldoc.CreateElement("udpixel");
			xmldoc.InsertBefore(xmldecl, xmldoc.DocumentElement);
			xmldoc.AppendChild(node);
			// Walking backwards while prepending keeps the file order equal to the list order.
			for(int i = l.Count - 1; i >= 0 ; i --)
			{
					node = xmldoc.CreateElement("fenetre");
					xmldoc.DocumentElement.PrependChild(node);
					xmlelem1 = xmldoc.CreateElement("x");
					xmlelem2 = xmldoc.CreateElement("y");
					xmlelem3 = xmldoc.CreateElement("size");
					xmlelem4 = xmldoc.CreateElement("interval");
					xmlelem5 = xmldoc.CreateElement("red");
					xmlelem6 = xmldoc.CreateElement("green");
					xmlelem7 = xmldoc.CreateElement("blue");
					xmlelem8 = xmldoc.CreateElement("black");
					xmlelem9 = xmldoc.CreateElement("white");
					xmlelem1.InnerText=((FlashScreenForm)l[i]).X.ToString();
					xmlelem2.InnerText=((FlashScreenForm)l[i]).Y.ToString();
					xmlelem3.InnerText=((FlashScreenForm)l[i]).SquareSize.ToString();
					xmlelem4.InnerText=((FlashScreenForm)l[i]).Interval.ToString();
					// bool.ToString gives "True" or "False", which bool.Parse reads back.
					xmlelem5.InnerText=((FlashScreenForm)l[i]).Red.ToString();
					xmlelem6.InnerText=((FlashScreenForm)l[i]).Green.ToString();
					xmlelem7.InnerText=((FlashScreenForm)l[i]).Blue.ToString();
					xmlelem8.InnerText=((FlashScreenForm)l[i]).Black.ToString();
					xmlelem9.InnerText=((FlashScreenForm)l[i]).White.ToString();
					// Prepending reverses the child order in the file; read() looks elements up by
					// name, so order does not matter.
					node.PrependChild(xmlelem1);
					node.PrependChild(xmlelem2);
					node.PrependChild(xmlelem3);
					node.PrependChild(xmlelem4);
					node.PrependChild(xmlelem5);
					node.PrependChild(xmlelem6);
					node.PrependChild(xmlelem7);
					node.PrependChild(xmlelem8);
					node.PrependChild(xmlelem9);				
				
				
			}
			
			// Overwrites any existing file.
			xmldoc.Save(file);
		}
		

	}
}
