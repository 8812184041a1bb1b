/*
 * Generates a static HTML documentation site for one scenario in a folder named after it under the
 * solution path. The constructor does all the work in a fixed order: it empties that folder, saves
 * the shared icons, maps item names to page files and item IDs to parent IDs, writes style.css,
 * index.htm and menu.htm, then constructs the scenario, treatment, loop and variable page objects,
 * passing itself to them. The public helpers build the shared header and script, the page layout,
 * variable links, frame pages and graph pages. Some of them read the lookup tables that the
 * constructor fills before those objects are created.
 */
using System;
using System.Text;
using Mitanor.MelnoRen.PaseoObjects;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;

namespace Mitanor.MelnoRen.ToolBox
{
    public class DefaultPage
    {
        /// <summary>
        /// Gallery keys for the logo, scenario icon and separator line. Each is also the saved file
        /// name without its extension: .bmp, .png and .jpg respectively, as chosen in the
        /// constructor.
        /// </summary>
        public const string IMG_PASEO = "Logo.Mitanor.Registred";
        public const string IMG_SCENARIO = "Logo.Paseo";
        public const string IMG_LINE = "Documentation.Line";

        /// <summary>
        /// Gallery keys for the variable type icons. The constructor saves each one under
        /// GetTypeImgName, e.g. PaseoCustomType.Date becomes "PaseoCustomType.Date.png", so the key
        /// plus .png matches the file name.
        /// </summary>
        public const string IMG_ALL = "PaseoCustomType.All";
        public const string IMG_BOOLEAN = "PaseoCustomType.Boolean";
        public const string IMG_DATE = "PaseoCustomType.Date";
        public const string IMG_NUMERIC = "PaseoCustomType.Numeric";
        public const string IMG_PASSWORD = "PaseoCustomType.Password";
        public const string IMG_SYSTEM = "PaseoCustomType.System";
        public const string IMG_TEXT = "PaseoCustomType.Text";

        /// <summary>
        /// Loop icon key, saved as png. FILE_VARIABLES is the single page that every variable name
        /// links to.
        /// </summary>
        public const string IMG_LOOP = "LoopNode.Default";
        public const string FILE_VARIABLES = "variablesFiles.htm";

        /// <summary>
        /// Pixel width of the outer layout table in CreatePage and HeadPaseo.
        /// </summary>
        public const int WIDTH_TABLE = 700;
        /// <summary>
        /// Row height of the title bars (class titre) in the menu and in CreatePage.
        /// </summary>
        public const int HEIGHT_TITRE = 10;
        /// <summary>
        /// One indentation step in the menu tree; writeLoops repeats it once per nesting level.
        /// </summary>
        public const string ESPACE_HTML = "&nbsp;&nbsp;&nbsp;";

        #region Local Variables
        /// <summary>
        /// Parent folder; all output goes to pathSolution/nameScenario.
        /// </summary>
        private string pathSolution;
        /// <summary>
        /// The output folder. It is assigned even if deleting or creating it failed.
        /// </summary>
        private DirectoryInfo di_img;
        /// <summary>
        /// Item ID to Image, read by GetGraphImg; may be null.
        /// </summary>
        private Hashtable graphics;
        private string nameScenario;
        /// <summary>
        /// Item name to the page a link should open: f_{name}.htm for treatments and loops,
        /// FILE_VARIABLES for variables.
        /// </summary>
        private Hashtable nameDirectory;
        private Scenario paseoScenario;
        /// <summary>
        /// Item ID (scenario, treatment or loop) to a NameImage holding the display name and icon
        /// file; filled by OrganisationReader.
        /// </summary>
        private Hashtable id_name;
        /// <summary>
        /// Loop ID to an ArrayList of its target IDs. An ID present here is drawn as an expandable
        /// node in the menu.
        /// </summary>
        private Hashtable loops_target;
        /// <summary>
        /// Treatment or loop ID to its parent ID. The scenario ID is never a key, so parent walks
        /// stop at the scenario.
        /// </summary>
        private Hashtable idParent;
        private bool isInExecution;
        private string indexPage;
        /// <summary>
        /// Supplies the section title strings and ExtractNameVariable.
        /// </summary>
        public CommonDocumentation common;
        #endregion

        #region Accessors
        public string PathSolution
        {
            get { return pathSolution; }
        }

        public string NameScenario
        {
            get { return nameScenario; }
        }

        public bool IsInExecution
        {
            get { return isInExecution; }
        }

        public string IndexPage
        {
            get { return indexPage; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Builds the whole site during construction. paseoScenario must not be null because its
        /// Name is read early; graphics may be null.
        /// </summary>
        public DefaultPage(DocumentationType documentationType, string pathSolution, Scenario paseoScenario, Hashtable graphics)
        {									
			// Execution ?
            if (documentationType == DocumentationType.Execution)
            {
                isInExecution = true;
            }
            else
            {
                isInExecution = false;
            }

            this.pathSolution = pathSolution;
            this.paseoScenario = paseoScenario;
            this.nameScenario = paseoScenario.Name;
            this.graphics = graphics;
            this.common = new CommonDocumentation();

            //INITIALASATION DES DIVERS FICHIERS HTML
            DirectoryInfo di = new DirectoryInfo(System.IO.Path.Combine(pathSolution, nameScenario));
            // Any previous output for this scenario is removed recursively, including subfolders.
            // An IOException is only written to the console and construction continues, so later
            // writes depend on whatever folder state is left.
            try
            {
                if (di.Exists)
                {
                    di.Delete(true);
                }
                di.Create();
            }
            catch (IOException e)
            {
                Console.WriteLine(e.Message);
            }
            this.di_img = di;

            // The logo and line image are saved under the names that HeadPaseo, CreatePage and the
            // menu reference, e.g. "Logo.Mitanor.Registred.bmp" and "Documentation.Line.jpg".
            Image img = IconsToolbox.LoadImageFromGallery(DefaultPage.IMG_PASEO);
            SaveImg(img, String.Format("{0}.bmp", DefaultPage.IMG_PASEO), System.Drawing.Imaging.ImageFormat.Bmp);

            img = IconsToolbox.LoadImageFromGallery(DefaultPage.IMG_LINE);
            SaveImg(img, String.Format("{0}.jpg", DefaultPage.IMG_LINE), System.Drawing.Imaging.ImageFormat.Jpeg);

            img = IconsToolbox.LoadImageFromGallery(DefaultPage.IMG_SCENARIO);
            SaveImg(img, String.Format("{0}.png", DefaultPage.IMG_SCENARIO), System.Drawing.Imaging.ImageFormat.Png);

            img = IconsToolbox.LoadImageFromGallery(DefaultPage.IMG_LOOP);
            SaveImg(img, String.Format("{0}.png", DefaultPage.IMG_LOOP), System.Drawing.Imaging.ImageFormat.Png);

            // Type icons are saved under GetTypeImgName(type), so a file name can be derived from
            // the enum value alone.
            img = IconsToolbox.LoadImageFromGallery(DefaultPage.IMG_ALL);
            SaveImg(img, GetTypeImgName(PaseoCustomType.All), System.Drawing.Imaging.ImageFormat.Png);

            img = IconsToolbox.LoadImageFromGallery(DefaultPage.IMG_BOOLEAN);
            SaveImg(img, GetTypeImgName(PaseoCustomType.Boolean), System.Drawing.Imaging.ImageFormat.Png);

            img = IconsToolbox.LoadImageFromGallery(DefaultPage.IMG_DATE);
            SaveImg(img, GetTypeImgName(PaseoCustomType.Date), System.Drawing.Imaging.ImageFormat.Png);

            img = IconsToolbox.LoadImageFromGallery(DefaultPage.IMG_NUMERIC);
            SaveImg(img, GetTypeImgName(PaseoCustomType.Numeric), System.Drawing.Imaging.ImageFormat.Png);

            img = IconsToolbox.LoadImageFromGallery(DefaultPage.IMG_PASSWORD);
            SaveImg(img, GetTypeImgName(PaseoCustomType.Password), System.Drawing.Imaging.ImageFormat.Png);

            img = IconsToolbox.LoadImageFromGallery(DefaultPage.IMG_SYSTEM);
            SaveImg(img, GetTypeImgName(PaseoCustomType.System), System.Drawing.Imaging.ImageFormat.Png);

            img = IconsToolbox.LoadImageFromGallery(DefaultPage.IMG_TEXT);
            SaveImg(img, GetTypeImgName(PaseoCustomType.Text), System.Drawing.Imaging.ImageFormat.Png);

            // Later writes overwrite earlier ones. Because variables are added last, a variable
            // that shares a name with a treatment or loop leaves that name pointing to
            // FILE_VARIABLES.
            nameDirectory = new Hashtable();
            idParent = new Hashtable();
            foreach (Treatment t in paseoScenario.Treatments)
            {
                nameDirectory[t.Name] = String.Format("f_{0}.htm", t.Name);
                idParent[t.ID] = t.Parent;
            }
            foreach (Loop l in paseoScenario.Loops)
            {
                nameDirectory[l.Name] = String.Format("f_{0}.htm", l.Name);
                idParent[l.ID] = l.Parent;
            }
            foreach (Variable v in paseoScenario.Variables)
            {
                nameDirectory[v.Name] = String.Format("{0}", FILE_VARIABLES);
            }

            //ecriture des fichiers de base

            //ecriture du fichier style.css
            this.WriteStyleFile();

            //Ecriture de la page Index.html
            indexPage = System.IO.Path.Combine(di.FullName, "index.htm");
            // index.htm is a two-column frameset: menu.htm on the left and a frame named "data" on
            // the right that first shows the scenario page. Menu links use target="data" to load
            // into that frame.
            StreamWriter sw = new StreamWriter(System.IO.Path.Combine(indexPage), false, System.Text.Encoding.Default);
            sw.WriteLine(Head());
            sw.WriteLine("<FRAMESET COLS=\"25%,75%\"> ");
            sw.WriteLine("<FRAME SRC=\"menu.htm\">");
            sw.WriteLine("<FRAME NAME=\"data\" SRC=\"f_{0}.htm\">", paseoScenario.Name);
            sw.WriteLine("</FRAMESET></html>");
            sw.Flush();
            sw.Close();

            //ecriture du scenarioReader.htm
            this.OrganisationReader();

            //Ecriture de la page scenario
            ScenarioHtml scenarioHtml = new ScenarioHtml(paseoScenario, this);
            // These objects, like the ScenarioHtml above, are created only after nameDirectory,
            // idParent and id_name are filled. ParseVariable and GetGraphImg read those tables.
            TreatmentsHtml treatmentsHtml = new TreatmentsHtml(paseoScenario.Treatments, this);
            LoopsHtml loopsHtml = new LoopsHtml(paseoScenario.Loops, this);
            VariablesHtml variablesHtml = new VariablesHtml(paseoScenario.Variables, this);
        }
        #endregion

        #region Menu
        /// <summary>
        /// Writes menu.htm and also fills id_name and loops_target, which writeLoops and
        /// GetGraphImg read. Calling it again rebuilds both tables from the scenario.
        /// </summary>
        public void OrganisationReader()
        {
            loops_target = new Hashtable();
            id_name = new Hashtable();

            //on met le nom du scenario a partir de son id
            string sc = this.paseoScenario.ID;
            NameImage nameImage = new NameImage(nameScenario, GetPngImgName(IMG_SCENARIO));
            id_name[sc] = nameImage;
            // Top-level items are those whose Parent equals the scenario ID; only these start menu
            // trees. Deeper items appear only when they are reached through a loop's target list.
            ArrayList parents = new ArrayList();

            //on parcours les traitements
            foreach (Treatment table in paseoScenario.Treatments)
            {
                // A treatment's icon file is its Type property value plus ".bmp", via GetImgName.
                nameImage = new NameImage(table.Name, GetImgName(table.Properties["Type"].Value));
                id_name[table.ID] = nameImage;
                if (table.Parent == sc)
                {
                    parents.Add(table.ID);
                }
            }

            //on parcours les boucles
            foreach (Loop l in paseoScenario.Loops)
            {
                nameImage = new NameImage(l.Name, GetPngImgName(IMG_LOOP));
                id_name[l.ID] = nameImage;
                if (l.Parent == sc)
                {
                    parents.Add(l.ID);
                }

                // Targets are kept in list order, which is the order they appear under the loop in
                // the menu.
                ArrayList al = new ArrayList();
                foreach (LoopTarget lt in l.Targets)
                {
                    al.Add(lt.ID);
                }
                loops_target[l.ID] = al;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(Head());

            // Three title rows follow. The Scenario section is shown at first. The Treatments
            // section is hidden at first and is toggled against Scenario with open_parts. The
            // Variables title links straight to FILE_VARIABLES in the data frame.
            sb.Append("\n<body><table width=\"100%\">");
            sb.AppendFormat(@"
			<tr height=""{0}"">
				<td class=""titre"">{1}<br /><a class=""titre"" href=""javascript:open_parts('scenario','treatments')"">{2}</a><br />{1}</td>
			</tr>
			<tr>
			<td><div style=""display:block"" id=""scenario"">", HEIGHT_TITRE, this.GetHtmlImg(String.Format("{0}.jpg", DefaultPage.IMG_LINE), " width=\"100%\" height=\"1\""), this.common.Scenario);

            // Root node for the scenario. Its "+" link toggles the hidden div whose id is the
            // scenario ID, and the trees of top-level items are written inside that div.
            sb.AppendFormat(@"<table class=""menu""><tr><td><a id=""lnk{0}"" class=""lien"" href=""javascript:open_menu('{0}','lnk{0}')"">+</a><a class=""lien"" href=""f_{1}.htm"" target=""data"">{2}{1}</a></td></tr><tr><td><div style=""display:none"" id=""{0}""><table class=""menu"">", paseoScenario.ID, nameScenario, GetHtmlImg(DefaultPage.GetPngImgName(DefaultPage.IMG_SCENARIO), ""));

            foreach (string id in parents)
            {
                this.writeLoops(id, sb, 0);
            }

            sb.Append("\n</table></div></td></tr></table>");

            sb.Append("</div></td></tr>");


            sb.AppendFormat(@"
			<tr height=""{0}"">
				<td class=""titre"">{1}<br /><a class=""titre"" href=""javascript:open_parts('treatments','scenario')"">{2}</a><br />{1}</td>
			</tr>
			<tr>
			<td><div style=""display:none"" id=""treatments"">", HEIGHT_TITRE, this.GetHtmlImg(String.Format("{0}.jpg", DefaultPage.IMG_LINE), " width=\"100%\" height=\"1\""), this.common.Treatments);

            sb.Append("<table width=\"100%\">");

            // A flat list of every treatment in scenario order, regardless of nesting.
            foreach (Treatment treatment in paseoScenario.Treatments)
            {
                sb.AppendFormat(@"<tr><td><a class=""lien"" href=""f_{0}.htm"" target=""data"">{1}{0}</a></td></tr>", treatment.Name, this.GetHtmlImg(DefaultPage.GetImgName(treatment.Properties["Type"].Value), ""));
            }

            sb.Append("</table>");

            sb.Append("\n</td></tr>");

            sb.AppendFormat(@"
			<tr height=""{0}"">
				<td class=""titre"">{1}<br /><a class=""titre"" href=""{2}"" target=""data"">{3}</a><br />{1}</td>
			</tr>
			<tr>
			<td>", HEIGHT_TITRE, this.GetHtmlImg(String.Format("{0}.jpg", DefaultPage.IMG_LINE), " width=\"100%\" height=\"1\""), DefaultPage.FILE_VARIABLES, this.common.Variables);


            sb.Append("\n&nbsp;</td></tr></table>");

            sb.Append("</body></html>");

            // Written to the same folder as index.htm, overwriting any existing file.
            StreamWriter sw = new StreamWriter(String.Format(@"{0}/{1}/menu.htm", pathSolution, nameScenario), false, System.Text.Encoding.Default);
            sw.Write(sb.ToString());
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// Appends one menu row for id and, when id is a loop, recurses into its targets. compte is
        /// the nesting depth and gives compte copies of ESPACE_HTML as indentation; e.g. an item
        /// two loops deep gets six &amp;nbsp;. id must be a key of id_name, or ni is null and
        /// ni.Name throws.
        /// </summary>
        private void writeLoops(string id, StringBuilder sb, int compte)
        {
            NameImage ni = (NameImage)id_name[id];

            sb.Append("\n<tr><td>");
            string s = "";

            for (int i = 0; i < compte; i++)
            {
                s += DefaultPage.ESPACE_HTML;
            }

            // A loop gets a "+" toggle plus a hidden nested table holding its targets; open_menu
            // swaps the label between "+" and "--". Loop icons are sized 34×34.
            if (loops_target.Contains(id))
            {
                sb.AppendFormat(@"{0}</td><td><a id=""lnk{1}"" class=""lien"" href=""javascript:open_menu('{1}','lnk{1}')"">+</a><a class=""lien"" href=""f_{2}.htm"" target=""data"">{3}{2}</a><div style=""display:none"" id=""{1}""><table class=""menu"">", s, id, ni.Name, this.GetHtmlImg(ni.Image, " width=\"34\" height=\"34\""));
                // Incremented once, before the loop, so every target sits exactly one level deeper
                // than its loop.
                compte++;

                foreach (string t in (ArrayList)loops_target[id])
                {
                    this.writeLoops(t, sb, compte);
                }

                sb.Append("\n</table></div>");
            }
            else
            {
                // Leaves show a fixed "--" marker with class green, which the script never
                // changes.
                sb.AppendFormat(@"{0}</td><td><a id=""lnk{1}"" class=""green"">--</a><a class=""lien"" href=""f_{2}.htm"" target=""data"">{3}{2}</a>", s, id, ni.Name, this.GetHtmlImg(ni.Image, ""));
            }

            sb.Append("\n</td></tr>");
        }

        #endregion

        #region Création des fichiers CSS
        /// <summary>
        ///Ecriture du fichier CSS de style
        /// </summary>
        public void WriteStyleFile()
        {
            // Holds the classes that the generated markup uses (lien, green, titre, menu, name and
            // others), followed by LogGenerator's styles. Head links style.css by a relative path,
            // so the pages must sit in this same folder.
            StringBuilder sb = new StringBuilder();
            sb.Append("\n");
            sb.Append("\nbody");
            sb.Append("\n{");
            sb.Append("\nbackground-color:#FFFFFF;");
            sb.Append("\nfont-size: 8.5pt;");
            sb.Append("\nfont-family: Verdana, Geneva, Arial, Helvetica, sans-serif;");
            sb.Append("\n}");

            sb.Append("\nA");
            sb.Append("\n{");
            sb.Append("\ncolor:Blue;");
            sb.Append("\nfont-size: 8.5pt;");
            sb.Append("\n}");

            sb.Append("\nA:hover");
            sb.Append("\n{");
            sb.Append("\ncolor:Blue;");
            sb.Append("\nfont-size: 8.5pt;");
            sb.Append("\n}");

            sb.Append("\nA.menu");
            sb.Append("\n{");
            sb.Append("\ntext-decoration:none;");
            sb.Append("\ncolor:#FAFAFA;");
            sb.Append("\nfont-size: 8.5pt;");
            sb.Append("\n}");

            sb.Append("\nA.menu:hover");
            sb.Append("\n{");
            sb.Append("\ntext-decoration:none;");
            sb.Append("\ncolor:#FAFAFA;");
            sb.Append("\nfont-size: 8.5pt;");
            sb.Append("\n}");

            sb.Append("\nTD.menu");
            sb.Append("\n{");
            sb.Append("\nbackground-color: #008060;");
            sb.Append("\ntext-align: center;");
            sb.Append("\ntext-transform:uppercase;");
            sb.Append("\nfont-weight: bold;");
            sb.Append("\ncolor:#FAFAFA;");
            sb.Append("\nfont-size: 8.5pt;");
            sb.Append("\n}");

            sb.Append("\nTD.menuSelect");
            sb.Append("\n{");
            sb.Append("\nbackground-color:#1A4E31;");
            sb.Append("\ntext-align: center;");
            sb.Append("\ntext-transform:uppercase;");
            sb.Append("\nfont-weight: bold;");
            sb.Append("\ncolor:#FAFAFA;");
            sb.Append("\nfont-size: 8.5pt;");
            sb.Append("\n}");

            sb.Append("\nA.lien");
            sb.Append("\n{");
            sb.Append("\ntext-decoration:underline;");
            sb.Append("\ncolor:#008060;");
            sb.Append("\nfont-size: 8.5pt;");
            sb.Append("\n}");

            sb.Append("\nA.green");
            sb.Append("\n{");
            sb.Append("\ntext-decoration:none;");
            sb.Append("\ncolor:#008060;");
            sb.Append("\nfont-size: 8.5pt;");
            sb.Append("\n}");

            sb.Append("\nA.lien:hover");
            sb.Append("\n{");
            sb.Append("\ntext-decoration:none;");
            sb.Append("\ncolor:#1A4E31;");
            sb.Append("\nfont-size: 8.5pt;");
            sb.Append("\n}");

            sb.Append("\nA.titre");
            sb.Append("\n{");
            sb.Append("\ntext-decoration:underline;");
            sb.Append("\ncolor:#FAFAFA;");
            sb.Append("\ntext-transform:uppercase;");
            sb.Append("\nfont-size: 7.5pt;");
            sb.Append("\n}");

            sb.Append("\nA.titre:hover");
            sb.Append("\n{");
            sb.Append("\ntext-decoration:none;");
            sb.Append("\ncolor:#FAFAFA;");
            sb.Append("\ntext-transform:uppercase;");
            sb.Append("\nfont-size: 7.5pt;");
            sb.Append("\n}");

            sb.Append("\nA.variable");
            sb.Append("\n{");
            sb.Append("\ntext-decoration:underline;");
            sb.Append("\ncolor:Black;");
            sb.Append("\nfont-size: 8.5pt;");
            sb.Append("\n}");

            sb.Append("\nA.variable:hover");
            sb.Append("\n{");
            sb.Append("\ntext-decoration:none;");
            sb.Append("\ncolor:Black;");
            sb.Append("\nfont-size: 8.5pt;");
            sb.Append("\n}");

            sb.Append("\n.ligneI");
            sb.Append("\n{");
            sb.Append("\nbackground-color:#C6DDDD;");
            sb.Append("\nfont-size: 8.5pt;");
            sb.Append("\n}");

            sb.Append("\n.ligneP");
            sb.Append("\n{");
            sb.Append("\nbackground-color: #FAFAFA;");
            sb.Append("\nfont-size: 8.5pt;");
            sb.Append("\n}");

            sb.Append("\n.titre");
            sb.Append("\n{");
            sb.Append("\ncolor:#FAFAFA;");
            sb.Append("\nbackground-color:#B71C00;");
            sb.Append("\ntext-transform:uppercase;");
            sb.Append("\nfont-size: 7.5pt;");
            sb.Append("\n}");

            sb.Append("\nA.select");
            sb.Append("\n{");
            sb.Append("\ntext-decoration:none;");
            sb.Append("\ncolor:#1A4E31;");
            sb.Append("\nfont-weight: bold;");
            sb.Append("\nfont-size: 8.5pt;");
            sb.Append("\n}");

            sb.Append("\nTD.name");
            sb.Append("\n{");
            sb.Append("\ntext-align: center;");
            sb.Append("\nfont-weight: bold;");
            sb.Append("\ncolor:Black;");
            sb.Append("\nfont-size: 9.5pt;");
            sb.Append("\n}");

            sb.Append("\nTABLE TH");
            sb.Append("\n{");
            sb.Append("\nbackground-color: #008060;");
            sb.Append("\ncolor: #FAFAFA;");
            sb.Append("\nfont-size: 8.5pt;");
            sb.Append("\n}");

            sb.Append("\nTABLE TD");
            sb.Append("\n{");
            sb.Append("\npadding-left: 2px;");
            sb.Append("\npadding-right: 2px;");
            sb.Append("\nfont-size: 8.5pt;");
            sb.Append("\n}");

            sb.Append("\nTD.scenario");
            sb.Append("\n{");
            sb.Append("\nfont-weight: bold;");
            sb.Append("\ncolor:Black;");
            sb.Append("\nfont-size: 9.5pt;");
            sb.Append("\n}");

            sb.Append("\nA.parameter");
            sb.Append("\n{");
            sb.Append("\nfont-weight: bold;");
            sb.Append("\ncolor:Black;");
            sb.Append("\nfont-size: 8.5pt;");
            sb.Append("\n}");

            sb.Append(LogGenerator.Styles());

            StreamWriter sw = new StreamWriter(String.Format(@"{0}/{1}/style.css", pathSolution, nameScenario), false, System.Text.Encoding.Default);
            sw.Write(sb.ToString());
            sw.Flush();
            sw.Close();
        }
        #endregion

        #region Méthode utile au fichier HTML
        /// <summary>
        /// Change les noms de variables en liens html correspondantes
        /// </summary>
        public string ParseConditions(string conditions)
        {
            // Wraps each @name@ pair in a link from ParseVariable, keeps the @ signs and copies
            // the text between pairs; m marks where the uncopied tail starts. Example: for "a @x@
            // b", "a " is copied, "x" is linked, m becomes 5 and the tail is " b". For an unpaired
            // @, as in "a @x", the second search returns -1, m stays on the lone @ and "@x" is
            // copied as plain text. An empty string yields an empty result.
            int first = 0;
            int index = 0;
            String sub;
            String temp;
            StringBuilder sb = new StringBuilder();
            int m = 0;

            while (true)
            {
                first = conditions.IndexOf('@', index);

                if (first == -1)
                {
                    break;
                }

                sb.Append(conditions.Substring(index, first - index));

                m = first;
                index = conditions.IndexOf('@', first + 1);

                if (index == -1)
                {
                    break;
                }

                // Skip the opening @ so that sub holds only the name between the two signs.
                first++;
                sub = conditions.Substring(first, index - first);
                temp = this.ParseVariable(sub);
                sb.AppendFormat("@{0}@", temp);

                // Resume after the closing @; m moves there too, so the tail starts past the pair.
                index++;
                m = index;
            }

            int k = conditions.Length;
            // The tail is appended as plain text, so braces in the condition text are kept as
            // they are.
            sb.Append(conditions.Substring(m, k - m));

            return sb.ToString();
        }

        /// <summary>
        /// Obtention du lien html d'une variable
        /// </summary>
        public string ParseVariable(string variable)
        {
            // The link target is looked up in nameDirectory by the name that ExtractNameVariable
            // returns. An unknown name gives a null Hashtable lookup, which String.Format renders
            // as an empty href. The visible text is the raw variable string.
            return String.Format("<a class=\"lien\" href=\"{0}\" target=\"data\">{1}</a>", nameDirectory[this.common.ExtractNameVariable(variable)], variable);
        }

        /// <summary>
        /// Nom du fichier de l'image correspondant a un type
        /// </summary>
        public static string GetImgName(String id)
        {
            // Used for treatment icons: the Type value plus .bmp.
            return String.Format("{0}.bmp", id);
        }

        public static string GetPngImgName(String id)
        {
            return String.Format("{0}.png", id);
        }

        public static string GetTypeImgName(PaseoCustomType type)
        {
            // Enum formatting gives the member name, e.g. PaseoCustomType.Text becomes
            // "PaseoCustomType.Text.png", the name the constructor saves that icon under.
            return String.Format("PaseoCustomType.{0}.png", type);
        }

        /// <summary>
        /// Obtention du lien html d'une image
        /// </summary>
        public string GetHtmlImg(string nameImg, String parameter)
        {
            // parameter is inserted raw into the tag, so callers pass extra attributes such as
            // width and height, or an empty string.
            return String.Format("<img src=\"{0}\" border=\"0\" align=\"middle\" {1} />", nameImg, parameter);
        }

        /// <summary>
        /// Enregistrement d'une image dans le dossier du scenario
        /// </summary>
        public void SaveImg(Image img, String nameImg, System.Drawing.Imaging.ImageFormat format)
        {
            // Writes into the output folder, replacing any file of the same name. The encoding
            // comes from format, not from the extension in nameImg.
            img.Save(String.Format("{0}/{1}", di_img.FullName, nameImg), format);
        }

        /// <summary>
        /// Enregistrement d'un graphique
        /// </summary>
        public void GetGraphImg(string id)
        {
            // Returns without writing anything when no graph was supplied for id, so neither
            // {id}.png nor {id}.htm is created.
            if (graphics == null || !graphics.Contains(id))
            {
                return;
            }

            Image img = (Image)graphics[id];

            string name = GetPngImgName(id);
            this.SaveImg(img, name, System.Drawing.Imaging.ImageFormat.Png);

            StringBuilder sb = new StringBuilder();
            sb.Append(this.Head());
            sb.Append("<body>");
            // Relies on id_name from OrganisationReader, which the constructor calls before
            // creating the page objects.
            string opath = ((NameImage)id_name[id]).Name;

            string m = id;
            // Prefixes parent names until an ID has no parent entry. For treatment T in loop L in
            // scenario S, the path grows "T", then "L / T", then "S / L / T", and stops at S
            // because the scenario ID is not a key in idParent.
            while (idParent.Contains(m))
            {
                m = (string)idParent[m];
                opath = ((NameImage)id_name[m]).Name + " / " + opath;
            }

            sb.AppendFormat("<table><tr><td class=\"name\">{0}</td></tr></table>", opath);

            sb.Append(GetHtmlImg(name, ""));
            sb.Append("</body>");

            // The page is {id}.htm, next to the image. WriteFrame's lower frame loads this name
            // when it is given the item ID as nameImage.
            string path = String.Format("{0}/{1}.htm", di_img.FullName, id);
            StreamWriter sw = new StreamWriter(path, false, System.Text.Encoding.Default);
            sw.Write(sb.ToString());
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// Fonction javascript utile a la visualisation en html 
        /// </summary>
        public string Javascript()
        {
            // open_menu toggles a div and flips its button text between '+' and '--'. open_parts
            // shows one section and hides the other, or only hides the first one if it is already
            // shown. open_close toggles a single element. LogGenerator's script is appended inside
            // the same tag.
            StringBuilder sb = new StringBuilder();
            sb.Append("<SCRIPT LANGUAGE='JavaScript' type='text/javascript'>");
            sb.Append("\nfunction open_menu(div,button){");
            sb.Append("\nif(document.getElementById(div).style.display=='none')");

            sb.Append("\n{document.getElementById(div).style.display='block';");
            sb.Append("\ndocument.getElementById(button).innerText='--';}");

            sb.Append("else{document.getElementById(div).style.display='none';");
            sb.Append("document.getElementById(button).innerText='+';}}");

            sb.Append("\nfunction open_parts(open,close){");
            sb.Append("\nif(document.getElementById(open).style.display=='none')");
            sb.Append("\n{document.getElementById(open).style.display='block';");
            sb.Append("document.getElementById(close).style.display='none';");
            sb.Append("\n}");
            sb.Append("\nelse{document.getElementById(open).style.display='none';}}");

            sb.Append("\nfunction open_close(open){");
            sb.Append("\nif(document.getElementById(open).style.display=='none')");
            sb.Append("\n{document.getElementById(open).style.display='block';");
            sb.Append("\n}");
            sb.Append("else{document.getElementById(open).style.display='none';}}");

            sb.Append(LogGenerator.JavaScript());
                        
            sb.Append("\n</SCRIPT>");

            return sb.ToString();
        }

        /// <summary>
        /// Creation du header de la page html
        /// </summary>
        public string Head()
        {
            // Every page gets its own copy of the script and a relative link to style.css.
            string s = String.Format(@"<HTML><HEAD><TITLE>Scenario {0}</TITLE>{1}<LINK rel=""stylesheet"" type=""text/css"" href=""style.css""></HEAD>", nameScenario, Javascript());
            return s;
        }

        /// <summary>
        /// Tableau de separation utile a la doc
        /// </summary>
        public string Table(int width, int height)
        {
            // An empty spacer table; CreatePage uses it at 700×25.
            string s = String.Format(@"<table width=""{0}"" height=""{1}""><tr><td>&nbsp;</td></tr></table>", width, height);
            return s;
        }

        /// <summary>
        /// Affiche le logo Mitanor en haut à droite
        /// </summary>
        public string HeadPaseo()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("<table width=\"{0}\"><tr><td align=\"right\">{1}</td></tr></table>", DefaultPage.WIDTH_TABLE, GetHtmlImg(String.Format("{0}.bmp", DefaultPage.IMG_PASEO), ""));
            return sb.ToString();
        }

        /// <summary>
        /// Creation du layout d'une page html
        /// </summary>
        public string CreatePage(Page page, string lineInfo)
        {
            // Wraps lineInfo in the standard layout: head, logo row, spacer, a title bar naming
            // the section chosen by page, the content, and a closing separator line. A Page value
            // not handled in the switch leaves the title empty.
            StringBuilder sb = new StringBuilder();


            sb.Append(Head());
            sb.AppendFormat("\n<BODY><table cellspacing=\"0\" width=\"{0}\">\n<tr><td width=\"100%\">", WIDTH_TABLE);

            //en tete mitanor
            sb.Append(HeadPaseo());

            //tableau vide
            sb.Append(Table(WIDTH_TABLE, 25));

            //tableau de paramètres
            sb.Append("\n<table cellspacing=\"0\" width=\"100%\">\n");



            string type = "";
            switch (page)
            {
                case Page.Scenario:
                    type = this.common.Scenario;
                    break;
                case Page.Treatment:
                    type = this.common.Treatments;
                    break;
                case Page.Loop:
                    type = this.common.Loops;
                    break;
                case Page.Variables:
                    type = this.common.Variables;
                    break;
            }


            sb.AppendFormat(@"<tr height=""{0}""><td class=""titre"">{1}<br />{2}<br />{1}</td></tr><tr><td>", HEIGHT_TITRE, this.GetHtmlImg(String.Format("{0}.jpg", DefaultPage.IMG_LINE), " width=\"100%\" height=\"1\""), type);
            // lineInfo is passed to AppendFormat with no arguments, so doubled braces in it become
            // single braces and a placeholder such as {0} throws FormatException.
            sb.AppendFormat(lineInfo, new object[] { });
            sb.Append(@"</td></tr>");

            sb.Append("</TABLE></td></tr>");

            sb.AppendFormat(@"<tr><td>{0}</td></tr>", GetHtmlImg(String.Format("{0}.jpg", DefaultPage.IMG_LINE), " width=\"100%\" height=\"1\""));
            sb.AppendFormat("</table></BODY></HTML>", new object[] { });

            return sb.ToString();

        }

        /// <summary>
        /// Ecriture d'une page de type frame
        /// </summary>
        public void WriteFrame(string nameInfo, string nameImage)
        {
            // Writes f_{nameInfo}.htm, the file that nameDirectory and the menu links point to. It
            // is a two-row frameset with {nameInfo}.htm on top and {nameImage}.htm in a lower
            // frame named data.
            StreamWriter sw = new StreamWriter(String.Format("{0}/{1}/f_{2}.htm", pathSolution, nameScenario, nameInfo), false, System.Text.Encoding.Default);
            sw.WriteLine(Head());
            sw.WriteLine("<FRAMESET ROWS=\"50%,50%\"> ");
            sw.WriteLine("<FRAME SRC=\"{0}.htm\">", nameInfo);

            sw.WriteLine("<FRAME NAME=\"data\" SRC=\"{0}.htm\">", nameImage);
            sw.WriteLine("</FRAMESET></html>");
            sw.Flush();
            sw.Close();
        }

        #endregion
    }
}
