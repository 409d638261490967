/*
 * Reads the markup XML file named by a TSDoc and turns each child element of every "Entities"
 * element that has children into a CMarkupEntityData, which it passes to the document through
 * addData. The parser's state is static: a single XmlDocument and a single Entities object are
 * shared by every call. The constructor must run first, or clean() meets null fields. Each entity
 * is filled by a fixed sequence of Load helpers, each of which searches all of that entity's
 * descendants by tag name. Attached resource paths are resolved under a folder derived from the
 * drawing path and are skipped if they resolve outside it.
 */
using System;
using System.Xml;
using System.IO;
using System.Diagnostics;

namespace ObteRex
{
    class ModelParser
    {
        /// <summary>
        /// Static and replaced by every constructor call, so all instances share the one created
        /// most recently.
        /// </summary>
        private static XmlDocument xmlDoc;

        /// <summary>
        /// The Entities property reads and writes this static field, so a value set through one
        /// instance is seen by all of them.
        /// </summary>
        private static Entities entities;

        /// <summary>
        /// Constructor for Class Model
        /// </summary>
        public ModelParser()
        {
            xmlDoc = new XmlDocument();
            entities = new Entities();
        }
       
        /// <summary>
        /// Returns OBJECT of Entities
        /// </summary>
        public Entities Entities
        {
            get
            {
                return entities;
            }
            set
            {
                entities = value;
            }
        }

        /// <summary>
        /// Clears the previous state first, then adds entities to the document in XML document
        /// order.
        /// </summary>
        public static  void loadXmlFileData(TSDoc doc)
        {
            String xmlFilepath = doc.ModelFilePath;
            clean();
            // With a null resolver, Load does not fetch external resources such as a referenced
            // DTD or external entities.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(xmlFilepath);
            // GetElementsByTagName matches descendants at any depth, so nested "Entities" elements
            // are also processed.
            XmlNodeList entityList = xmlDoc.GetElementsByTagName("Entities");
            
            foreach (XmlNode entityNode in entityList)
            {
                XmlElement markUpEntityNode;
                // Every direct child must be an element, because the foreach casts each node to
                // XmlElement.
                foreach (XmlElement xmlElement in entityNode.ChildNodes)
                {
                    markUpEntityNode = xmlElement;
                    // Children with no child nodes, such as an empty self-closing element, produce
                    // no entity.
                    if (markUpEntityNode.HasChildNodes)
                    {
                        
                        CMarkupEntityData markUpEntity = new CMarkupEntityData();
                        // If any loader throws, addData is not reached and the remaining entities
                        // in the file are not loaded.
                        LoadId(markUpEntity, markUpEntityNode);
                        LoadName(markUpEntity, markUpEntityNode);
                        LoadType(markUpEntity, markUpEntityNode);
                        LoadDescription(markUpEntity, markUpEntityNode);
                        LoadAttachedResources(doc, markUpEntity, markUpEntityNode);
                        LoadMatrix(markUpEntity, markUpEntityNode);
                        LoadAttachedViewMatrix(markUpEntity, markUpEntityNode);
                        LoadBasePoint3d(markUpEntity, markUpEntityNode);

                        doc.addData(markUpEntity);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the first "Type" descendant in document order, which can be a resource's Type if
        /// that element comes earlier in the entity. If no Type element exists, the entity keeps
        /// its existing value.
        /// </summary>
        private static  void LoadType(CMarkupEntityData markUpEntity, XmlElement markUpEntityNode)
        {
            XmlNodeList typeNodes = markUpEntityNode.GetElementsByTagName("Type");
            if (typeNodes.Count > 0)
            {
                try
                {
                    // Enum.Parse is case-sensitive here. An unknown name, an empty string or
                    // whitespace throws ArgumentException, but a numeric string such as "99"
                    // parses even if no member has that value.
                    markUpEntity.Type = (CMarkupEntityData.MarkupEntityType)Enum.Parse(typeof(CMarkupEntityData.MarkupEntityType), typeNodes[0].InnerText);
                }
                catch (ArgumentException)
                {
                    markUpEntity.Type = CMarkupEntityData.MarkupEntityType.BPLine;
                }
            }
            
        }

        /// <summary>
        /// Internal function to clean the necessary stuff
        /// </summary>
        private static void clean()
        {
            // Removes all child nodes and attributes from the shared document before the new file
            // is loaded into it.
            xmlDoc.RemoveAll();
       
            entities.cmarkupEntyList.Clear();
        }

        /// <summary>
        /// Method to load AttachedResources
        /// </summary>
        /// <param name="markUpEntity">CMarkupEntityData object to store All the markup detail</param>
        /// <param name="markUpEntityNode">XmlElement node of xml file to get markupentity from xml file</param>
        private static  void LoadAttachedResources(TSDoc doc, CMarkupEntityData markUpEntity, XmlElement markUpEntityNode)
        {
            XmlNodeList attchedResourcesList = markUpEntityNode.GetElementsByTagName("AttachedResources");
            // Path.GetFileName keeps the extension, so a DwgFilePath of C:\a\b.dwg gives
            // C:\a\b.dwg.Markup\User\markup.files\ as the base folder.
            String markupPAth = Path.GetDirectoryName(doc.DwgFilePath) + "\\" + Path.GetFileName(doc.DwgFilePath) + ".Markup\\User\\markup.files\\";
            foreach (XmlElement j in attchedResourcesList)
            {
                XmlNodeList attchedResourceNodeList = j.ChildNodes;
                foreach (XmlElement k in attchedResourceNodeList)
                {
                    CMarkUpAttachedResorces cMarkUpAttachedResorces = new CMarkUpAttachedResorces();
                    // Each resource element must contain Data, Name, Path and Type descendants. If
                    // one is missing, Item(0) returns null and reading InnerText throws.
                    cMarkUpAttachedResorces.Data = k.GetElementsByTagName("Data").Item(0).InnerText;
                    cMarkUpAttachedResorces.Name = k.GetElementsByTagName("Name").Item(0).InnerText;
                    cMarkUpAttachedResorces.Path = k.GetElementsByTagName("Path").Item(0).InnerText;
                    cMarkUpAttachedResorces.Type = k.GetElementsByTagName("Type").Item(0).InnerText;
                    String resourcePath = markupPAth + cMarkUpAttachedResorces.Path;
                    // A Path such as ..\..\x.wav resolves outside the base folder, so that
                    // resource is skipped without any message.
                    if (!IsInsideFolder(markupPAth, resourcePath))
                    {
                        continue;
                    }
                    // These comparisons are case-sensitive, so a Type of "audio" goes to the final
                    // branch.
                    if (cMarkUpAttachedResorces.Type == "Audio")
                    {
                        markUpEntity.addAudio(resourcePath);
                    }
                    else if (cMarkUpAttachedResorces.Type == "Video")
                    {
                        markUpEntity.addVideo(resourcePath);
                    }
                    else if (cMarkUpAttachedResorces.Type == "Photo")
                    {
                        markUpEntity.addPhoto(resourcePath);
                    }
                    else
                    {
                        // Any Type other than these three aborts the entire load, including the
                        // entities that would follow.
                        throw new System.NotSupportedException(cMarkUpAttachedResorces.Type);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the candidate's normalized full path lies below the base folder.
        /// Any exception from GetFullPath, such as one caused by an invalid path character, gives
        /// false.
        /// </summary>
        private static bool IsInsideFolder(String baseFolder, String candidate)
        {
            try
            {
                String fullBase = Path.GetFullPath(baseFolder);
                // The trailing separator stops a base of C:\x\files from matching a candidate
                // under C:\x\filesB.
                if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    fullBase += Path.DirectorySeparatorChar;
                String fullCandidate = Path.GetFullPath(candidate);
                // The comparison ignores case, so C:\X\FILES\a and c:\x\files\a match.
                return fullCandidate.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Method to Load Matrix
        /// </summary>
        /// <param name="markUpEntity">CMarkupEntityData object to store All the markup detail</param>
        /// <param name="markUpEntityNode">XmlElement node of xml file to get markupentity from xml file</param>
        private static  void LoadMatrix(CMarkupEntityData markUpEntity, XmlElement markUpEntityNode)
        {
            // The tag match is exact, so "AttachedViewMatrix" elements are not picked up here. If
            // several Matrix elements exist, the last one read overwrites the earlier ones.
            XmlNodeList Matrix = markUpEntityNode.GetElementsByTagName("Matrix");
            int maxrow = 4;
            int maxcolumn = 4;
            foreach (XmlElement i in Matrix)
            {
                if (i.HasChildNodes)
                {
                    XmlNodeList xmlNodeList = i.ChildNodes;
                    int index = 0;
                    for (int row = 0; row < maxrow; row++)
                    {
                        for (int column = 0; column < maxcolumn; column++)
                        {
                            markUpEntity.m_Matrix.MATRIX[row, column] = Convert.ToDouble(xmlNodeList.Item(index).InnerText);
                            index++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method to Load  AttachedViewMatrix
        /// </summary>
        /// <param name="markUpEntity">CMarkupEntityData object to store All the markup detail</param>
        /// <param name="markUpEntityNode">XmlElement node of xml file to get markupentity from xml file</param>
        private static  void LoadAttachedViewMatrix(CMarkupEntityData markUpEntity, XmlElement markUpEntityNode)
        {
            // The same row-by-row 16-value layout as LoadMatrix, written into the attached view
            // matrix instead.
            XmlNodeList AttachedViewMatrix = markUpEntityNode.GetElementsByTagName("AttachedViewMatrix");
            int maxrow = 4;
            int maxcolumn = 4;
            foreach (XmlElement i in AttachedViewMatrix)
            {
                if (i.HasChildNodes)
                {
                    XmlNodeList xmlNodeList = i.ChildNodes;
                    int index = 0;
                    for (int row = 0; row < maxrow; row++)
                    {
                        for (int column = 0; column < maxcolumn; column++)
                        {
                            markUpEntity.m_AttachedViewMatrix.AttachedViewMat[row, column] = Convert.ToDouble(xmlNodeList.Item(index).InnerText);
                            index++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method to Load Name
        /// </summary>
        /// <param name="markUpEntity">CMarkupEntityData object to store All the markup detail</param>
        /// <param name="markUpEntityNode">XmlElement node of xml file to get markupentity from xml file</param>
        private static  void LoadName(CMarkupEntityData markUpEntity, XmlElement markUpEntityNode)
        {
            // Reads the "Text" descendant into Name. The Debug.Assert is checked only in debug
            // builds, and with several matches the first one is used.
            XmlNodeList Text = markUpEntityNode.GetElementsByTagName("Text");

            if (Text.Count > 0)
            {
                Debug.Assert(Text.Count == 1);
                //replace new line with space
                if (Text[0].InnerText.Contains("\n")) Text[0].InnerText = Text[0].InnerText.Replace('\n', ' ');

                markUpEntity.Name = Text[0].InnerText;
            }
        }

        /// <summary>
        /// Method to Load Description
        /// </summary>
        /// <param name="markUpEntity">CMarkupEntityData object to store All the markup detail</param>
        /// <param name="markUpEntityNode">XmlElement node of xml file to get markupentity from xml file</param>
        private static  void LoadDescription(CMarkupEntityData markUpEntity, XmlElement markUpEntityNode)
        {
            XmlNodeList Description = markUpEntityNode.GetElementsByTagName("Description");
            if (Description.Count > 0)
            {
                Debug.Assert(Description.Count == 1);
                // If there is no Description element, the entity keeps its existing Description
                // value.
                markUpEntity.Description = Description[0].InnerText;
            }
        }

        /// <summary>
        /// Method to Load BasePoint3d
        /// </summary>
        /// <param name="markUpEntity">CMarkupEntityData object to store All the markup detail</param>
        /// <param name="markUpEntityNode">XmlElement node of xml file to get markupentity from xml file</param>
        private static  void LoadBasePoint3d(CMarkupEntityData markUpEntity, XmlElement markUpEntityNode)
        {
            // Accepts two layouts. In the first, a "BasePoints3D" element whose children are
            // points, each holding X, Y and Z as its first three child nodes. Otherwise, bare
            // "Point3D" elements at any depth are read.
            XmlNodeList BasePoints3D = markUpEntityNode.GetElementsByTagName("BasePoints3D");
            if (BasePoints3D.Count > 0)
            {
                foreach (XmlElement basePoints3dNode in BasePoints3D)
                {
                    if (basePoints3dNode.HasChildNodes)
                    {
                        XmlNodeList point3DNodeList = basePoints3dNode.ChildNodes;
                        // Every child here must be an element with at least three child nodes, or
                        // the cast or Item call fails.
                        foreach (XmlElement point3d in point3DNodeList)
                        {
                            BasePoint3D basePoint = new BasePoint3D();
                            basePoint.X = Convert.ToDouble(point3d.ChildNodes.Item(0).InnerText);
                            basePoint.Y = Convert.ToDouble(point3d.ChildNodes.Item(1).InnerText);
                            basePoint.Z = Convert.ToDouble(point3d.ChildNodes.Item(2).InnerText);
                            markUpEntity.BasePoints.Add(basePoint);
                        }
                    }
                }
            }
            else
            {
                // Used only when no BasePoints3D element exists. Point3D elements without children
                // are skipped.
                BasePoints3D = markUpEntityNode.GetElementsByTagName("Point3D");
                foreach (XmlElement basePoints3dNode in BasePoints3D)
                {
                    if (basePoints3dNode.HasChildNodes)
                    {
                        BasePoint3D basePoint = new BasePoint3D();
                        basePoint.X = Convert.ToDouble(basePoints3dNode.ChildNodes.Item(0).InnerText);
                        basePoint.Y = Convert.ToDouble(basePoints3dNode.ChildNodes.Item(1).InnerText);
                        basePoint.Z = Convert.ToDouble(basePoints3dNode.ChildNodes.Item(2).InnerText);
                        markUpEntity.BasePoints.Add(basePoint);
                    }
                }
            }
        }

        /// <summary>
        /// Method to Load Id
        /// </summary>
        /// <param name="markUpEntity">CMarkupEntityData object to store All the markup detail</param>
        /// <param name="markUpEntityNode">XmlElement node of xml file to get markupentity from xml file</param>
        private static  void LoadId(CMarkupEntityData markUpEntity, XmlElement markUpEntityNode)
        {
            // Convert.ToInt32 throws FormatException for text that is not an integer, and nothing
            // here catches it. Without an "Id" element, the entity keeps its existing Id.
            XmlNodeList Id = markUpEntityNode.GetElementsByTagName("Id");
            if (Id.Count > 0)
            {
                Debug.Assert(Id.Count == 1);
                markUpEntity.Id = Convert.ToInt32(Id[0].InnerText);
            }
        }
    }

}
