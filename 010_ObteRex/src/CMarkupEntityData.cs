/*
 * Holds the data of one markup entity: its kind, id, name, description, base points, lists of
 * photo, video and audio file paths, and internal property and matrix objects. The constructor
 * creates every list and internal object, so the add methods and point accessors work on a new
 * instance. The point accessors read the base point list by position and expect exactly two
 * points.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ObteRex
{
    public class CMarkupEntityData
    {
        internal Properties m_Prop;
        internal Matrix     m_Matrix;

        internal AttachedViewMatrix m_AttachedViewMatrix;

        /// <summary>
        /// The constructor never sets a type, so a new instance has the Type Hypermark, the value
        /// 0.
        /// </summary>
        public enum MarkupEntityType
        {
            Hypermark = 0,

            BPLine = 1,
            Leader = 2,
            Circle = 3,
            Text = 4,
            Dimension = 5,      
            Square = 6,
            Angle = 7,
            Rect = 8,
            Line = 9,
            AutoPLine = 10
        } 

        private List<BasePoint3D> m_BasePoints;
        public List<BasePoint3D> BasePoints
        {
            get { return m_BasePoints; }
            private set { m_BasePoints = value; }
        }

        private MarkupEntityType m_type;
        public MarkupEntityType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }
        /// <summary>
        /// Appends the path unchecked, so adding the same path twice leaves two entries; addVideo
        /// and addAudio work the same way on their own lists.
        /// </summary>
        public void addPhoto(string fullPath)
        {
            Photos.Add(fullPath);
        }
        public void addVideo(string fullPath)
        {
            Videos.Add(fullPath);
        }
        public void addAudio(string fullPath)
        {
            Audios.Add(fullPath);
        }
        private int m_nId;
        public int Id
        {
            get { return m_nId; }
            set { m_nId = value; }
        }
        private string m_strName;
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }
        private string m_strDesc;
        public string Description
        {
            get { return m_strDesc; }
            set { m_strDesc = value; }
        }
        private List<string> m_Photos;
        public List<string> Photos
        {
            get { return m_Photos; }
            private set { m_Photos = value; }
        }
        private List<string> m_Videos;
        public List<string> Videos
        {
            get { return m_Videos; }
            private set { m_Videos = value; }
        }
        private List<string> m_Audios;
        public List<string> Audios
        {
            get { return m_Audios; }
            private set { m_Audios = value; }
        }
        /// <summary>
        /// Returns the same element as StartPoint. The assert only checks in debug builds; in
        /// release an empty list makes the index throw, and a longer list is read without
        /// complaint.
        /// </summary>
        public BasePoint3D LocationPoint
        {
            get 
            {
                Debug.Assert(BasePoints.Count == 2);
                return BasePoints[0]; 
            }
        }
        public BasePoint3D StartPoint
        {
            get
            {
                Debug.Assert(BasePoints.Count == 2);
                return BasePoints[0];
            }
        }
        public BasePoint3D EndPoint
        {
            get
            {
                Debug.Assert(BasePoints.Count == 2);
                return BasePoints[1];
            }
        }
        /// <summary>
        /// BasePoints starts empty, so the point accessors fail until points are added through the
        /// list that BasePoints returns.
        /// </summary>
        public CMarkupEntityData()
        {
            Id = 0;
            Photos = new List<string>();
            Videos = new List<string>();
            Audios = new List<string>();
            m_Prop = new Properties();
            m_Matrix = new Matrix();
            m_AttachedViewMatrix = new AttachedViewMatrix();
            BasePoints = new List<BasePoint3D>();
        }
    }
}
