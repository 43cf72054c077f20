// Stand-in for the WIA (Windows Image Acquisition) COM library, which does not exist here. It holds
// only the types and members the WIA form (WebScanCapture's WebScanWiaFXD) uses, and behind them one virtual
// scanner whose pages are the image files (any format GDI+ decodes) in the folder named by the
// environment variable WEBSCAN_FEED, taken in name order, one page per Transfer. With no such
// folder there is no WIA scanner: the device list is empty.
//
// A page file's pixels are taken as the scanner's pixels at the resolution asked (the files' own
// dots per inch are left aside: GDI+ under Mono does not keep them). A Transfer reads the area the
// item's properties give (start 6149/6150 and extent 6151/6152 in pixels; an extent of 0 runs to
// the page's edge), white beyond the page, stamps it with the resolution 6147/6148 in dpi, and
// returns it encoded in the requested format id, which is the GDI+ image format GUID (TIFF, BMP,
// PNG, JPEG, GIF). Each connection feeds from the first page.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace WIA
{
    /// <summary>Lists the WIA devices attached when it is made.</summary>
    public class DeviceManager
    {
        private readonly DeviceInfos deviceInfos = new DeviceInfos();

        public DeviceManager()
        {
            string feed = Environment.GetEnvironmentVariable("WEBSCAN_FEED");
            if (!string.IsNullOrEmpty(feed) && Directory.Exists(feed)) {
                deviceInfos.Add(new DeviceInfo(feed));
            }
        }

        public DeviceInfos DeviceInfos
        {
            get { return deviceInfos; }
        }
    }

    /// <summary>A WIA collection: 1-based, as WIA's are.</summary>
    public class OneBased<T>
    {
        private readonly List<T> list = new List<T>();

        internal void Add(T value)
        {
            list.Add(value);
        }

        public int Count
        {
            get { return list.Count; }
        }

        public T this[int index]
        {
            get { return list[index - 1]; }
        }
    }

    /// <summary>The device list.</summary>
    public class DeviceInfos : OneBased<DeviceInfo>
    {
    }

    public class DeviceInfo
    {
        private readonly string feed;
        private readonly Properties properties = new Properties();

        internal DeviceInfo(string feed)
        {
            this.feed = feed;
            properties.Add(new Property(1, "Name", "Virtual WIA Scanner"));
        }

        public Properties Properties
        {
            get { return properties; }
        }

        /// <summary>Opens the scanner; the new connection starts at the feed's first page.</summary>
        public Device Connect()
        {
            if (!Directory.Exists(feed)) {
                throw new InvalidOperationException("The WIA device is not attached.");
            }
            return new Device(feed);
        }
    }

    public class Device
    {
        private readonly Items items = new Items();

        internal Device(string feed)
        {
            items.Add(new Item(feed));
        }

        public Items Items
        {
            get { return items; }
        }
    }

    /// <summary>The device's items; the scanner has one, its glass.</summary>
    public class Items : OneBased<Item>
    {
    }

    public class Item
    {
        private const int XRES = 6147, YRES = 6148, XPOS = 6149, YPOS = 6150, XEXTENT = 6151, YEXTENT = 6152;

        private readonly string feed;
        private readonly Properties properties = new Properties();
        /// <summary>Index, in name order, of the next page to transfer.</summary>
        private int nextPage;

        internal Item(string feed)
        {
            this.feed = feed;
            properties.Add(new Property(XRES, "Horizontal Resolution", 100));
            properties.Add(new Property(YRES, "Vertical Resolution", 100));
            properties.Add(new Property(XPOS, "Horizontal Start Position", 0));
            properties.Add(new Property(YPOS, "Vertical Start Position", 0));
            properties.Add(new Property(XEXTENT, "Horizontal Extent", 0));
            properties.Add(new Property(YEXTENT, "Vertical Extent", 0));
        }

        public Properties Properties
        {
            get { return properties; }
        }

        /// <summary>Scans the next page and returns it as an ImageFile in the given format.</summary>
        public object Transfer(string formatId)
        {
            ImageCodecInfo encoder = ImageCodecInfo.GetImageEncoders().FirstOrDefault(c => c.FormatID == new Guid(formatId));
            if (encoder == null) {
                throw new ArgumentException("Unsupported transfer format " + formatId + ".");
            }
            if (!Directory.Exists(feed)) {
                throw new InvalidOperationException("The WIA device is not attached.");
            }

            string[] pages = FeedPages();
            if (nextPage >= pages.Length) {
                throw new InvalidOperationException("There is no page to scan.");
            }
            string file = pages[nextPage++];

            int xRes = Setting(XRES), yRes = Setting(YRES);
            int xPos = Setting(XPOS), yPos = Setting(YPOS);
            using (Image page = Image.FromFile(file)) {
                int width = Setting(XEXTENT) > 0 ? Setting(XEXTENT) : page.Width - xPos;
                int height = Setting(YEXTENT) > 0 ? Setting(YEXTENT) : page.Height - yPos;

                using (Bitmap scan = new Bitmap(width, height, PixelFormat.Format24bppRgb))
                using (MemoryStream stream = new MemoryStream()) {
                    scan.SetResolution(xRes, yRes);
                    using (Graphics g = Graphics.FromImage(scan)) {
                        g.Clear(Color.White);
                        g.DrawImage(page, new Rectangle(-xPos, -yPos, page.Width, page.Height));
                    }
                    scan.Save(stream, encoder, null);
                    return new ImageFile(stream.ToArray());
                }
            }
        }

        private int Setting(int id)
        {
            return Convert.ToInt32(properties[id.ToString()].Value);
        }

        /// <summary>The feed's image files, those whose extension a GDI+ decoder claims, by name.</summary>
        private string[] FeedPages()
        {
            HashSet<string> extensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (ImageCodecInfo decoder in ImageCodecInfo.GetImageDecoders()) {
                foreach (string pattern in decoder.FilenameExtension.Split(';')) {
                    extensions.Add(pattern.Trim().TrimStart('*'));
                }
            }
            return Directory.GetFiles(feed)
                .Where(f => extensions.Contains(Path.GetExtension(f)))
                .OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal)
                .ToArray();
        }
    }

    /// <summary>Properties indexed by id ("6147") or by name.</summary>
    public class Properties
    {
        private readonly List<Property> list = new List<Property>();

        internal void Add(Property property)
        {
            list.Add(property);
        }

        public Property this[string index]
        {
            get
            {
                Property property = list.FirstOrDefault(p => p.PropertyID.ToString() == index || p.Name == index);
                if (property == null) {
                    throw new ArgumentException("No property " + index + ".");
                }
                return property;
            }
        }
    }

    public class Property
    {
        internal Property(int id, string name, object value)
        {
            PropertyID = id;
            Name = name;
            Value = value;
        }

        internal int PropertyID { get; private set; }
        internal string Name { get; private set; }
        public object Value { get; set; }
    }

    /// <summary>A transferred page: the encoded file.</summary>
    public class ImageFile
    {
        internal ImageFile(byte[] data)
        {
            FileData = new FileData(data);
        }

        public FileData FileData { get; private set; }
    }

    public class FileData
    {
        internal FileData(byte[] data)
        {
            BinaryData = data;
        }

        /// <summary>The file's bytes (a byte array).</summary>
        public object BinaryData { get; private set; }
    }
}
