/*
 * Supplies the built-in DNS server presets and a placeholder record for the disconnected state,
 * and builds both as new Dns objects on every call. DefaultData returns ten preset providers, each
 * with two IPv4 address strings, a Persian description, a website and relative icon and banner
 * resource paths. DisconnectedDnsObject returns a record with no addresses and no icon. Nothing is
 * cached or shared between calls and neither method reads any state, so callers may change the
 * returned objects without affecting later calls.
 */
using DnsManager.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows;

namespace DnsManager.Core
{
    /// <summary>
    /// A static factory with no fields: every call rebuilds its objects from the literals below.
    /// </summary>
    public class Data
    {
        /// <summary>
        /// Builds a new list on each call in the written order, which does not follow the image
        /// numbering: the second entry uses icon9 and banner 9, the third icon10 and banner 10, and
        /// icon2 only appears at the fourth.
        /// </summary>
        public static List<Dns> DefaultData() {

            return new List<Dns>() {
             new Dns()
                {
                    // Guid.NewGuid runs once per entry per call, so the same preset gets a
                    // different Id every time DefaultData is invoked. An Id stored from one call
                    // never matches the list returned by a later call.
                    Id = Guid.NewGuid(),
                    Icon = new Uri("/Images/Icons/icon1.png", UriKind.Relative),
                    Website = "https://shecan.ir/",
                    Name = "Shecan",
                    Description = "شکن یک Dns ایرانی است که برای گذر از تحریم های اینترنتی ساخته شده.با این Dns شما میتوانید سایت هایی که آی پی های کشورمان را تحریم کرده اند را بدون نیاز به فیلترشکن باز کنید. لیست سایت های پشتیبانی شده در سایت این سرویس موجود است. و همچنین شما میتوانید سایت های تحریم شده ای که پشتیبانی نمی شوند را به لیست این Dns اضافه کنید.",
                    DnsOne = "178.22.122.100",
                    DnsTwo = "185.51.200.2",
                    Banner = new Uri("/Images/Banners/1.png", UriKind.Relative)
                },
              new Dns()
                {
                    Id = Guid.NewGuid(),
                    Icon = new Uri("/Images/Icons/icon9.png", UriKind.Relative),
                    Website = "https://anti403.ir/",
                    Name = "403",
                    Description = "403 پلتفرمی برای برنامه\u200Cنویسان و توسعه\u200Cدهندگان عزیز کشورمان است که امروزه با انواع تحریم و اختلال در توسعه پروژه\u200Cهای مورد نظرشان مواجه هستند. این پروژه با پشتیبانی از پروتکل\u200Cهای مختلف به کاربران این امکان را می\u200Cدهد که با حذف مشکلات موجود به کتابخانه\u200Cها و وبسایت\u200Cهایی که برای توسعه نیاز دارند دسترسی داشته باشند. این سایت به مرور زمان با بازخورد کاربران تکمیل می\u200Cشود تا تمام مشکلات این جامعه گرانقدر را رفع کند.",
                    DnsOne = "10.202.10.202",
                    DnsTwo = "10.202.10.102",
                    Banner = new Uri("/Images/Banners/9.png", UriKind.Relative)
                },
            
              new Dns()
                {
                    Id = Guid.NewGuid(),
                    Icon = new Uri("/Images/Icons/icon10.png", UriKind.Relative),
                    Website = "https://electrotm.org/",
                    Name = "Electro",
                    Description = "الکترو با هدف کمک به جامعه آنلاین ایران ایجاد شد تا با تحریم های ظالمانه شرکت های خارجی مقابله کند...",
                    DnsOne = "78.157.42.100",
                    DnsTwo = "78.157.42.101",
                    Banner = new Uri("Images/Banners/10.png", UriKind.Relative)
                },
              new Dns()
                {
                    Id = Guid.NewGuid(),
                    Icon = new Uri("/Images/Icons/icon2.png", UriKind.Relative),
                    Website = "https://www.cloudflare.com/",
                    Name = "Cloudflare",
                    Description = "این Dns که توسط شرکت Cloudflare ارائه شده با سرعت و امنیت بالای خود به شما در وب گردی و کارهای روزمره تان کمک می کند.",
                    DnsOne = "1.1.1.1",
                    DnsTwo = "1.0.0.1",
                    Banner = new Uri("Images/Banners/2.png", UriKind.Relative)
                },
              new Dns()
                {
                    Id = Guid.NewGuid(),
                    Icon = new Uri("/Images/Icons/icon3.png", UriKind.Relative),
                    Website = "https://www.comodo.com/secure-dns/",
                    Name = "Comodo",
                    Description = "این Dns با تمرکز روی امنیت، به شما در حفظ امیت خود در کارهای روزمره تان با اینترنت کمک خواهد کرد.",
                    DnsOne = "8.26.56.26",
                    DnsTwo = "8.20.247.20",
                    Banner = new Uri("Images/Banners/3.png", UriKind.Relative)
                },
              new Dns()
                {
                    Id = Guid.NewGuid(),
                    Icon = new Uri("/Images/Icons/icon4.png", UriKind.Relative),
                    Website = "https://developers.google.com/speed/public-dns",
                    Name = "Google Public DNS",
                    Description = "این Dns توسط شرکت گوگل ارائه شده و به کارهای شما مانند وب گردی و بازی های آنلاین سرعت می بخشد.",
                    DnsOne = "8.8.8.8",
                    DnsTwo = "8.8.4.4",
                    Banner = new Uri("Images/Banners/4.png", UriKind.Relative)
                },
              new Dns()
                {
                    Id = Guid.NewGuid(),
                    Icon = new Uri("/Images/Icons/icon5.png", UriKind.Relative),
                    Website = "https://www.opendns.com/",
                    Name = "OpenDNS",
                    Description = "این Dns رایگان به شما در امنیت شما در شبکه جهانی اینترنت کمک می کند. همچنین دارای امکانات دیگری مانند اصلاح آدرس های وارد شده و ... است.",
                    DnsOne = "208.67.222.222",
                    DnsTwo = "208.67.220.220",
                    Banner = new Uri("Images/Banners/5.png", UriKind.Relative)
                },
              new Dns()
                {
                    Id = Guid.NewGuid(),
                    Icon = new Uri("/Images/Icons/icon6.png", UriKind.Relative),
                    Website = "https://www.quad9.net/",
                    Name = "Quad9",
                    Description = "در این Dns نیز با هدف حفظ امنیت شما در اینترنت از شما در برابر بدافزار ها، ابزار های جاسوسی، فیشینگ و... محافظت می کند.",
                    DnsOne = "9.9.9.9",
                    DnsTwo = "149.112.112.112",
                    Banner = new Uri("Images/Banners/6.png", UriKind.Relative)
                },
              new Dns()
                {
                    Id = Guid.NewGuid(),
                    Icon = new Uri("/Images/Icons/icon7.png", UriKind.Relative),
                    Website = "https://www.opennic.org/",
                    Name = "OpenNIC",
                    Description = "این Dns با هدف جلوگیری از مسدودیت هایی که از سمت Dns سرور ها انجام می شوند ساخته شده و به شما در حفظ حریم خصوصی کمک می کند.",
                    DnsOne = "134.195.4.2",
                    DnsTwo = "1.1.1.1",
                    Banner = new Uri("Images/Banners/7.png", UriKind.Relative)
                },
              new Dns()
                {
                    Id = Guid.NewGuid(),
                    Icon = new Uri("/Images/Icons/icon8.png", UriKind.Relative),
                    Website = "https://adguard.com/",
                    Name = "AdGuard",
                    Description = "این Dns فوق العاده با مسدود کردن خودکار و هوشمند تبلیغات سایت ها هم باعث راحتی شما می شود و هم مقدار ترافیک مصرفی شما را کاهش می دهد. این موضوع همچنین باعث می شود سرعت وبگردی شما بیشتر شود.",
                    DnsOne = "94.140.14.14",
                    DnsTwo = "94.140.15.15",
                    Banner = new Uri("Images/Banners/8.png", UriKind.Relative)
                }
            };
        }
        /// <summary>
        /// Builds the record used for the disconnected state. It sets a banner, the name
        /// "Disconnected", a Persian description and a website, sets Icon explicitly to null, and
        /// leaves Id, DnsOne and DnsTwo at their defaults.
        /// </summary>
        public static Dns DisconnectedDnsObject()
        {
            // Code reading this record must handle a null Icon, DnsOne and DnsTwo. Its Id cannot
            // equal any preset's Id, because no Guid is generated for it.
            return new Dns()
            {
                Banner = new Uri("/Images/Banners/DnsManager.png", UriKind.Relative),
                Name = "Disconnected",
                Icon = null,
                Description = "DnsManager یکی از اپلیکیشن های رایگان گروه نمونه است که به شما کمک می کند به راحتی Dns تان را تغییر دهید و برای هدف خود از آنها استفاده کنید. برای اعمال تغییر Dns در برنامه ها ممکن است یک بار ری استارت کردن برنامه ها لازم باشد. برای کسب اطلاعات بیشتر میتوانید به وبسایت گروه نمونه مراجعه کنید.",
                Website = "https://vendor.example"
            };
        }
    }
}
