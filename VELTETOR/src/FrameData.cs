/*
 * Bundles a name with three HTARX lists (frame definitions, table definitions and block templates)
 * so they can be passed around as one object. The constructor only assigns the four values through
 * the properties. It neither copies nor checks them, so the lists are shared with the caller and
 * may be null.
 */
using System.Collections.Generic;
using HTARX;
using System.Windows.Forms;

namespace VELTETOR
{
    public class FrameData
    {
        private string fname;
        public string Fname
        {
            get { return fname; }
            set { fname = value; }
        }
        private List<HTARX.FrameDef.TableType> tablelist;
        public List<HTARX.FrameDef.TableType> TableList
        {
            get { return tablelist; }
            set { tablelist = value; }
        }
        private List<HTARX.FrameDef.FrameType> framelist;
        public List<HTARX.FrameDef.FrameType> FrameList
        {
            get { return framelist; }
            set { framelist = value; }
        }
        private List<HTARX.Template> bloclist;
        public List<HTARX.Template> BlockList
        {
            get { return bloclist; }
            set { bloclist = value; }
        }
        /// <summary>
        /// The parameter order (frames, then tables, then blocks) differs from the order of the
        /// property declarations, so callers must pass the arguments by position as shown here.
        /// </summary>
        public FrameData(string frm, List<HTARX.FrameDef.FrameType> frmlist, List<HTARX.FrameDef.TableType> tablist, List<Template> blklist)
        {
            this.Fname = frm;
            this.FrameList = frmlist;
            this.TableList = tablist;
            this.BlockList = blklist;
        }
    }
}
