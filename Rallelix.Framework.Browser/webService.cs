using System;
using System.Net;
using System.IO;
using System.Web.Services.Description;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Reflection;

namespace Rallelix.Framework.Browser
{
    /// <summary>
    /// Downloads the service description, generates and compiles a SOAP client at run time, and
    /// calls its greeting method through reflection.
    /// </summary>
    public class webService
    {
        public webService() { }

        public void GetWebService()
        {
            // Get a WSDL file describing a Web service
            ServiceDescription description;
            using (WebClient client = new WebClient())
            using (Stream stream = client.OpenRead("http://localhost/GITWebService/BaseService.asmx?WSDL"))
                description = ServiceDescription.Read(stream);

            // Initialize a service description importer
            ServiceDescriptionImporter importer = new ServiceDescriptionImporter();
            // The WSDL must describe a SOAP 1.2 binding; otherwise no client class is generated
            // for it.
            importer.ProtocolName = "Soap12"; // Use SOAP 1.2

            // Add a reference to the service description
            importer.AddServiceDescription(description, null, null);

            // Display information about the service descriptions
            Console.WriteLine("Importing {0} service descriptions with {1} associated schemas.",
              importer.ServiceDescriptions.Count, importer.Schemas.Count);

            // Generate a proxy client
            importer.Style = ServiceDescriptionImportStyle.Client;

            // Generate properties to represent primitive values
            importer.CodeGenerationOptions = System.Xml.Serialization.CodeGenerationOptions.GenerateProperties;

            // Initialize a Code-DOM tree into which we will import the service
            CodeNamespace nmspace = new CodeNamespace();
            // The importer writes the proxy types into this namespace and adds needed references
            // to the unit, so the namespace must be in the unit before Import runs.
            CodeCompileUnit unit = new CodeCompileUnit();
            unit.Namespaces.Add(nmspace);

            // Import the service into the Code-DOM tree. 
            // This creates proxy code that uses the service.
            ServiceDescriptionImportWarnings warnings = importer.Import(nmspace, unit);

            // Import returns a flags enum, so any set bit (for example an unsupported binding)
            // skips compiling and is shown as text in the else branch.
            if (warnings == 0)
            {
                // Compile the proxy code in C#
                CodeDomProvider provider = CodeDomProvider.CreateProvider("CSharp");
                string[] assemblyReferences = new string[3];
                assemblyReferences[0] = "System.Web.Services.dll";
                assemblyReferences[1] = "System.Xml.dll";
                assemblyReferences[2] = "System.Data.dll";

                // System.Data holds the DataSet and DataTable types of the service's methods; with
                // no output path set the assembly is generated in a temporary location.
                CompilerParameters parms = new CompilerParameters(assemblyReferences);
                CompilerResults results = provider.CompileAssemblyFromDom(parms, unit);
                // Each error is shown as two message boxes; with an error no assembly was built,
                // so nothing more is done.
                foreach (CompilerError oops in results.Errors)
                {
                    System.Windows.Forms.MessageBox.Show("========Compiler error============");
                    System.Windows.Forms.MessageBox.Show(oops.ErrorText);
                }
                if (results.Errors.HasErrors) return;

                // Step 2) Create an instance of the Service object.
                object remoteSvc = results.CompiledAssembly.CreateInstance("BaseService");

                // Step 3) "Late bind" to the "HelloWorld()" method on the Service object.
                System.Type remoteType = remoteSvc.GetType();

                // Step 4) Dynamically invoke the method without parameters.
                object retVal = remoteType.InvokeMember("HelloWorld",
                                               BindingFlags.InvokeMethod, null,
                                               remoteSvc, null);

                // Step 5) Output the result of invoking the Web Service.
                System.Windows.Forms.MessageBox.Show(retVal.ToString());
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Warning: " + warnings);
            }
        }
    }
}
