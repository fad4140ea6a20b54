#!/usr/bin/env python3
"""Makes the Android head's Resource class with Debian's aapt: copies Resources/ with the
lower-case file names aapt requires, lets aapt assign the ids (R.java), and writes them as the C#
Resource class, keeping the file names' own case as Xamarin.Android does.
Usage: aapt-resource.py PROJECT_DIR OUT_DIR"""
import os, re, shutil, subprocess, sys

project, out = sys.argv[1], sys.argv[2]
res = os.path.join(out, "res")
shutil.rmtree(res, ignore_errors=True)
names = {}
for folder, _, files in os.walk(os.path.join(project, "Resources")):
    target = os.path.join(res, os.path.relpath(folder, os.path.join(project, "Resources")))
    os.makedirs(target, exist_ok=True)
    for name in files:
        stem = os.path.splitext(name)[0]
        names[stem.lower()] = stem
        shutil.copy(os.path.join(folder, name), os.path.join(target, name.lower()))
subprocess.run(["aapt", "package", "-f", "-m", "-J", out, "-M", os.path.join(project, "Properties", "AndroidManifest.xml"),
                "-S", res, "-I", "/usr/share/android-framework-res/framework-res.apk"], check=True)
java = open(next(os.path.join(d, f) for d, _, fs in os.walk(out) for f in fs if f == "R.java")).read()
lines = ["// Made by build/aapt-resource.py from aapt's R.java.", "namespace REALShufflePlayer.Forms.Droid", "{",
         "    public partial class Resource", "    {"]
for kind, body in re.findall(r"public static final class (\w+) \{(.*?)\n    \}", java, re.S):
    lines.append("        public partial class %s" % ("Attribute" if kind == "attr" else kind.capitalize()))
    lines.append("        {")
    for field, value in re.findall(r"public static final int (\w+)=(0x[0-9a-f]+);", body):
        lines.append("            public const int %s = %s;" % (names.get(field, field) if kind in ("drawable", "layout", "mipmap", "raw", "xml", "menu", "anim") else field, value))
    lines.append("        }")
lines += ["    }", "}", ""]
open(os.path.join(out, "Resource.designer.cs"), "w").write("\n".join(lines))
