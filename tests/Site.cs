// A signed-in browser over HTTP: gets a page, posts its form back as a browser would, reads the database.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// All tests share one database and empty whole tables, so parallel runs are turned off for the
/// assembly.
/// </summary>
public class Site
{
    public static readonly string Url = Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8091/";
    /// <summary>
    /// An empty root makes the database and file paths relative to the working folder.
    /// </summary>
    public static readonly string Root = Environment.GetEnvironmentVariable("SITE_ROOT") ?? "";
    public const string Admin = "priretra/product/";
    /// <summary>
    /// The cookie container keeps the session, so each Site is its own signed-in session.
    /// </summary>
    readonly HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Url) };
    public string Page = "";

    public Site(bool signIn = true)
    {
        if (signIn) Submit("priretra/login.aspx", ("adminname", "admin"), ("adminpwd", "admin"), ("Button1", "登 录"));
    }

    /// <summary>
    /// GetStringAsync throws on an error status; .Result waits for it.
    /// </summary>
    public string Get(string path) => Page = http.GetStringAsync(path).Result;

    // Gets the page, then posts its form with the given fields (null removes one) and files.
    public string Submit(string path, params (string name, string value)[] fields) => Submit(path, null, fields);

    public string Submit(string path, (string name, string file)[] files, params (string name, string value)[] fields)
    {
        Get(path);
        return Post(path, files, fields);
    }

    // Posts the form of the page last read, as a browser fills it, with the given fields over it.
    public string Post(string path, (string name, string file)[] files, params (string name, string value)[] fields)
    {
        var form = FormFields(Page);
        // A given field replaces every form field of that name; a null value only removes, as an
        // unticked box. Repeated names such as chk are all added.
        form.RemoveAll(f => fields.Any(g => g.name == f.Key));
        form.AddRange(fields.Where(f => f.value != null).Select(f => new KeyValuePair<string, string>(f.name, f.value)));
        HttpContent content = new FormUrlEncodedContent(form);
        // With files the post becomes multipart, the form fields going as text parts.
        if (files != null)
        {
            var multipart = new MultipartFormDataContent();
            foreach (var f in form) multipart.Add(new StringContent(f.Value), f.Key);
            foreach (var (name, file) in files) multipart.Add(new ByteArrayContent(File.ReadAllBytes(file)), name, Path.GetFileName(file));
            content = multipart;
        }
        // PostAsync does not throw on an error status; the error page becomes Page.
        var answer = http.PostAsync(path, content).Result;
        return Page = answer.Content.ReadAsStringAsync().Result;
    }

    // The grid row (<tr>…</tr>) of the page last read that holds the text.
    public string Row(string text) =>
        Regex.Matches(Page, @"<tr\b(?:(?!<tr\b).)*?</tr>", RegexOptions.Singleline).Select(m => m.Value).FirstOrDefault(r => r.Contains(text));

    // The name of the input in that row whose name ends in id ("GridView1$ctl03$CheckBox1").
    public string Input(string text, string id) => Regex.Match(Row(text), @"name=""([^""]*\$" + id + @")""").Groups[1].Value;

    // The postback argument of a row's command link ("Delete$1").
    public string Command(string text, string command) => Regex.Match(Row(text), "(" + command + @"\$\d+)").Groups[1].Value;

    static List<KeyValuePair<string, string>> FormFields(string page)
    {
        var form = new List<KeyValuePair<string, string>>();
        foreach (Match input in Regex.Matches(page, @"<input\b[^>]*>", RegexOptions.IgnoreCase))
        {
            string type = Attr(input.Value, "type") ?? "text", name = Attr(input.Value, "name");
            // Only the clicked button is sent, and it comes from the given fields; files go in
            // separately.
            if (name == null || new[] { "submit", "image", "button", "file" }.Contains(type.ToLower())) continue;
            // Unticked boxes are left out; a ticked box without value sends "on", as browsers do.
            if ((type == "checkbox" || type == "radio") && !Regex.IsMatch(input.Value, @"\schecked\b")) continue;
            form.Add(new(name, Attr(input.Value, "value") ?? (type == "checkbox" ? "on" : "")));
        }
        foreach (Match select in Regex.Matches(page, @"<select\b[^>]*>(.*?)</select>", RegexOptions.Singleline))
        {
            var options = Regex.Matches(select.Groups[1].Value, @"<option\b[^>]*>").Select(o => o.Value).ToList();
            // With no selected option the first is sent, as browsers do; an empty select sends
            // nothing.
            var chosen = options.FirstOrDefault(o => o.Contains("selected")) ?? options.FirstOrDefault();
            if (chosen != null) form.Add(new(Attr(select.Value, "name"), Attr(chosen, "value")));
        }
        foreach (Match area in Regex.Matches(page, @"<textarea\b[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            form.Add(new(Attr(area.Value, "name"), WebUtility.HtmlDecode(area.Groups[1].Value)));
        return form;
    }

    static string Attr(string tag, string name)
    {
        var m = Regex.Match(tag, @"\s" + name + @"\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))", RegexOptions.IgnoreCase);
        // Only one of the three groups matches, so joining them gives that value. The leading \s
        // keeps "name" from matching inside "data-name".
        return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value + m.Groups[2].Value + m.Groups[3].Value) : null;
    }

    // Runs SQL on the site's database with sqlite3; the rows as lines, the fields split by |.
    public static string Sql(string sql)
    {
        // Needs sqlite3 on the path; its default list mode joins fields with | and rows with
        // newlines, and no rows give "".
        var p = Process.Start(new ProcessStartInfo("sqlite3", new[] { Path.Combine(Root, "App_Data", "data.db"), sql }) { RedirectStandardOutput = true });
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return output.Trim();
    }
}
