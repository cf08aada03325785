#!/bin/sh
# Stand-in for the HTML Help compiler (hhc.exe), a Windows program that cannot be had here. It takes
# the project file (.hhp) as its only argument, prints one line per file listed under [FILES]
# (a warning for a missing one) and packs the files that exist into the "Compiled file=" path as a
# tar archive. Relative file names count from the project's folder, as in the real compiler.
# Backslashes stay as they are when the project is found under its given name, else they become
# slashes (for a caller whose runtime maps Windows paths the same way).
project="$1"; map=cat
[ -f "$project" ] || { map="tr \\\\ /"; project=$(printf '%s' "$1" | $map); }
[ -f "$project" ] || { echo "Error: cannot open project file $1"; exit 1; }
cd "$(dirname "$project")" || exit 1
out=$(sed -n 's/^Compiled file=//p' "$project" | tr -d '\r' | $map)
list=$(mktemp)
echo "Compiling $out"
sed -n '/^\[FILES\]/,/^\[/p' "$project" | tr -d '\r' | grep -v '^\[' | grep -v '^$' | $map | while IFS= read -r f; do
	if [ -f "$f" ]; then echo "  $f"; echo "$f" >> "$list"; else echo "Warning: cannot find $f"; fi
done
if tar -cf "$out" -T "$list" 2>/dev/null; then
	echo "Created $out, $(wc -c < "$out") bytes"; rm -f "$list"; exit 0
fi
echo "Error: cannot write $out"; rm -f "$list"; exit 1
