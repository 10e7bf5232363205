/*
 * Stand-in for the registration web service, an ad service that can't be had here. It listens on
 * http://localhost:8731/GoSService1.svc (the endpoint in Captures' App.config) and answers the SOAP
 * 1.1 call GetAdvertByUserID with advert 1, whose title, URL and body are its first three
 * arguments. The advert carries the caller's user id, or the fourth argument when it is given.
 *   mono AdvertService.exe TITLE URL BODY [USERID]
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace AdvertService
{
    static class Program
    {
        const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        const string Contract = "http://schemas.datacontract.org/2004/07/goSCRegService";

        static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:8731/GoSService1.svc/");
            listener.Start();
            Console.WriteLine("Advert service stand-in listening on http://localhost:8731/GoSService1.svc");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                XmlDocument request = new XmlDocument();
                request.XmlResolver = null;
                request.Load(context.Request.InputStream);
                XmlNode userId = request.SelectSingleNode("//*[local-name()='GetAdvertByUserID']/*[local-name()='userID']");
                if (userId == null)
                {
                    context.Response.StatusCode = 404;
                    context.Response.Close();
                    continue;
                }

                MemoryStream body = new MemoryStream();
                using (XmlWriter w = XmlWriter.Create(body, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                {
                    w.WriteStartElement("s", "Envelope", Soap);
                    w.WriteStartElement("s", "Body", Soap);
                    w.WriteStartElement("GetAdvertByUserIDResponse", "http://tempuri.org/");
                    w.WriteStartElement("GetAdvertByUserIDResult", "http://tempuri.org/");
                    w.WriteAttributeString("xmlns", "a", null, Contract);
                    // Data members in the order the contract serializer expects: alphabetical.
                    w.WriteElementString("AdvertId", Contract, "1");
                    w.WriteElementString("Description", Contract, args[2]);
                    w.WriteElementString("Title", Contract, args[0]);
                    w.WriteElementString("URL", Contract, args[1]);
                    w.WriteElementString("UserID", Contract, args.Length > 3 ? args[3] : userId.InnerText);
                    w.WriteEndDocument();
                }
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body.ToArray(), 0, (int)body.Length);
                context.Response.Close();
            }
        }
    }
}
