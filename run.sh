cd /tmp/h6snap && python3 gen.py > w/placeholders.cs && cd w && dotnet build -v q 2>&1 | grep -E " error " | sed 's/ \[.*//' | sed 's|/tmp/h6snap/src/||' | sort -u
